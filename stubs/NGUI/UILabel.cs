// Stand-in for NGUI's UILabel (the NGUI library is not available here): holds the label's text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}
