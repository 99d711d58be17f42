/*
 * Checks the 2D touch dispatch through Probe, an SCTouchBase2D that records each callback. Two 2
 * by 2 probes overlap at the origin at different depths. Press moves the simulated mouse in world
 * x and steps one frame, so each Press is one touch event. The constructor resets the engine and
 * adds a camera at z -10, which WorldToScreenPoint needs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TouchTests : GameTest
{
    class Probe : SCTouchBase2D
    {
        public readonly List<string> calls = new List<string>();
        public bool upResult;
        public override bool OnTouchDown(Vector3 T) { calls.Add("down"); return true; }
        public override bool OnTouchMove(Vector3 T) { calls.Add("move"); return true; }
        /// <summary>
        /// upResult decides what OnTouchUp returns. The tests show that false is followed by an
        /// "over" call and true is not.
        /// </summary>
        public override bool OnTouchUp(Vector3 T) { calls.Add("up"); return upResult; }
        public override void OnTouchOver(Vector3 T) { calls.Add("over"); }
    }

    Probe Make(string name, float z)
    {
        return Scenes.Touchable<Probe>(Scenes.Obj(name, null, 0, 0, z), 2, 2);
    }

    void Press(float x, bool down)
    {
        Engine.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(x, 0)), down);
        Engine.Step();
    }

    public TouchTests()
    {
        Engine.Reset();
        Scenes.Obj("Main Camera", null, 0, 0, -10).AddComponent<Camera>();
    }

    [Fact]
    public void FrontMostTakesThePressAndHearsDownMoveUpThenOver()
    {
        Probe back = Make("back", 1), front = Make("front", -1);
        Engine.Step();
        Press(0, true);
        // front at z -1 is nearer the camera than back at z 1, so only front hears the press and
        // the drag.
        Press(0.5f, true);
        Press(0.5f, false);
        Assert.Equal(new[] { "down", "move", "up", "over" }, front.calls);
        Assert.Empty(back.calls);

        front.upResult = true;
        front.calls.Clear();
        Press(0, true);
        Press(0, false);
        Assert.Equal(new[] { "down", "up" }, front.calls);
    }

    [Fact]
    public void ClosedTouchEventReceivesNothing()
    {
        Probe back = Make("back", 1), front = Make("front", -1);
        // A closed probe is skipped and the press falls through to the one behind it.
        front.CloseTouchEvent();
        Engine.Step();
        Press(0, true);
        Press(0, false);
        Assert.Empty(front.calls);
        Assert.Equal(new[] { "down", "up", "over" }, back.calls);
        back.CloseTouchEvent();
        back.calls.Clear();
        Press(0, true);
        Press(0, false);
        Assert.Empty(back.calls);
    }
}
