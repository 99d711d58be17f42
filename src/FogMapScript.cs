/*
 * Reveals a texture by painting red discs into a half-resolution mask render texture and tracks
 * how much of the picture has been swept. Start builds a quad the size of the texture, clears the
 * mask, hands it to the material as _MaskTex and sets up a coarse grid of coverage cells. Each
 * call to updateDrawPoint turns a world point into texel coordinates through maskPoint, stamps the
 * brush there with drawRect and marks the matching grid cell. Update recounts the marked cells
 * once a second and calls FryingIsCompleted once more than 90% of them are set.
 */
using UnityEngine;
using System.Collections;

public class FogMapScript : MonoBehaviour
{
	/// <summary>
	/// Brush diameter in mask texels, and also the side of the square drawn for each stamp.
	/// </summary>
	const int smallwidth = 50;

	/// <summary>
	/// Side of one coverage cell, measured in texels of text.
	/// </summary>
	const int fillwidth = 70;

	public Texture2D text;
	
	public Transform maskPoint;

	public Transform clearPoint;

	/// <summary>
	/// Half the width and height of text, so stamp positions are halved before drawing.
	/// </summary>
	RenderTexture maskTexture;
	
	Texture2D brushTexture;
	
	Vector2 point;

	/// <summary>
	/// Row-major coverage grid with fillerHorizontal cells per row; a cell becomes true when any
	/// stroke centre lands in it, and nothing resets it.
	/// </summary>
	bool[] fillerList;

	int fillerHorizontal;

	float countFillerTime;

	float retention;
	
	void Start()
	{
		InitMesh();

		maskTexture = new RenderTexture(text.width / 2, text.height / 2, 0);	
		maskTexture.Create();
		brushTexture = getCircleTexture2D(smallwidth,smallwidth / 2);

		ClearRenderTexture (maskTexture);
	
		renderer.material.SetTexture("_MaskTex", maskTexture);

		// Has to run before the clearPoint loop below, which writes into fillerList.
		InitFillRater(text.width,text.height);

		OnScriptStart();

		// Each child of clearPoint marks its cell as already covered without painting anything;
		// maskPoint is moved onto the child to turn its world position into local coordinates.
		if(clearPoint != null && clearPoint.childCount > 0)
		{
			for(int i = 0 ; i < clearPoint.childCount;i++)
			{
				Vector3 vecpointclear = clearPoint.GetChild(i).position;
				if(maskPoint != null)
				{
					maskPoint.position = vecpointclear;
					vecpointclear = maskPoint.localPosition;
					vecpointclear *= 100;
					CalculateFillerRate(vecpointclear);
				}
			}
		}
		// The quad stays hidden until setGameRun enables the renderer.
		setGameNotused();
	}
	
	void OnDestroy() 
	{
		if (maskTexture != null) 
		{
			maskTexture.Release();
		}
		Destroy(brushTexture);
	}
	
	void Update()
	{
		if(IsGameRuning()&&Input.GetMouseButton(0))
		{
			Vector3 T = Input.mousePosition;

			Vector3 wordT = Camera.main.ScreenToWorldPoint(T);

			updateDrawPoint(wordT);
		}

		CountFillerRate();
	}

	public void updateDrawPoint(Vector3 T )
	{
		if (maskPoint != null) 
		{
			maskPoint.position = T;

			// InitMesh builds the quad at 0.01 units per texel, so the local position times 100 is
			// in texels of text, with the origin at the quad centre.
			T = maskPoint.localPosition;

			T *= 100;

			// Halving converts texels of text into texels of the half-size mask.
			point.x = T.x / 2;

			point.y = T.y / 2;

			StartCoroutine ("drawRect");

			CalculateFillerRate(T);
		}
	}

	IEnumerator drawRect()
	{
		float width = maskTexture.width;

		float height = maskTexture.height;
		
		RenderTexture.active = maskTexture;
		
		GL.PushMatrix();
		
		// A centred pixel matrix puts (0,0) at the middle of the mask, which matches the centred
		// coordinates in point.
		GL.LoadPixelMatrix(-width / 2, width / 2, -height / 2, height / 2);
		
		Graphics.DrawTexture(new Rect(point.x - smallwidth / 2, point.y - smallwidth / 2, smallwidth, smallwidth),brushTexture);

		GL.PopMatrix();
		
		RenderTexture.active = null;

		yield return -1;
	}
	
	/// <summary>
	/// Fills a w by w texture with red inside radius r of the centre and clear elsewhere. With w =
	/// 50 and r = 25, pixel (25,0) gives 0 + 625 &lt;= 625 and is red, while corner (0,0) gives
	/// 1250 and is clear.
	/// </summary>
	Texture2D  getCircleTexture2D(int w = 100,int r = 50)
	{
		Color clearcolor = new Color(0f,0f,0f,0f);
		
		Color ccolor = Color.red;
		
		Texture2D t = new Texture2D (w, w, TextureFormat.ARGB32, false);

		Color[] color = t.GetPixels();

		int hw = w/2;

		int sdw = r * r;
		for(int x = 0; x < w; x++) 
		{
			for(int y = 0; y < w; y++) 
			{
				if(((x - hw) * (x - hw) + (y - hw) * (y - hw)) <= sdw)
					color [w *y + x] = ccolor;
				else
					color [w *y + x] = clearcolor;
			}
		}
		t.SetPixels (color);

		t.Apply ();

		return t;
	}

	void ClearRenderTexture(RenderTexture t )
	{
		if(t == null)
			return;

		// Stretches a single transparent-black pixel over the whole mask, which zeroes every
		// texel.
		Texture2D t2d = getAlpha2D();

		RenderTexture.active = maskTexture;

		Graphics.Blit(t2d,maskTexture);
		
		RenderTexture.active = null;

		Destroy(t2d);
	}
	
	Texture2D getAlpha2D()
	{
		Texture2D t = new Texture2D (1, 1, TextureFormat.ARGB32, false);
		
		Color[] color = t.GetPixels();
		
		Color clearcolor = new Color(0f,0f,0f,0f);
		
		for(int i = 0; i < color.Length; i++) 
		{
			color [i] = clearcolor;
		}
		
		t.SetPixels (color);
		
		t.Apply ();
		
		return t;
	}

	void InitFillRater(float w , float h)
	{
		// Rounds up so partial cells at the edge still count: a width of 512 gives (512 + 69) / 70
		// = 8 cells per row.
		int fillhorizontal = (int)(w + fillwidth - 1) / fillwidth;
		int filcount = (int)(h + fillwidth - 1) / fillwidth;
		fillerList = new bool[fillhorizontal * filcount ];
		fillerHorizontal = fillhorizontal;
	}

	void CalculateFillerRate(Vector3 P)
	{
		float h = text.height / 2;
		float w = text.width / 2;
		
		// Points that fall outside the quad are ignored.
		if(P.x < -w || P.x > w || P.y < -h || P.y > h )
			return;
		
		// Column plus row times the row length. For a 512x256 text, P = (100,-50) gives (356)/70 =
		// 5 and (78)/70 = 1, so n = 5 + 1*8 = 13.
		int n = (int)(P.x+w)/fillwidth + (int)(P.y+h)/fillwidth * fillerHorizontal;
		
		if(n >= 0 && n < fillerList.Length)
		{
			fillerList[n] = true;
		}
	}

	float CountFillerRate()
	{
		// The grid is recounted at most once a second, and retention keeps its last value in
		// between.
		if(fillerList !=null && (Time.time - countFillerTime > 1.0f) )
		{
			countFillerTime = Time.time;
			int count = 0;
			for(int i = 0 ; i < fillerList.Length ; i++)
			{
				if(fillerList[i])
					count++;
			}
			retention = ((float)count/fillerList.Length);
		}

		// This check sits outside the timer, so once retention passes 0.9, FryingIsCompleted is
		// called on every frame.
		if(retention > .9f )
		{
			FryingIsCompleted();
		}
	
		return retention;
	}

	void OnDrawGizmosSelected()
	{
		if(fillerList!=null)
		{
			float h = text.height / 2;
			float w = text.width / 2;
			
			Vector3 wh = new Vector3 (w, h, 0);

			Vector3 os = new Vector3(fillwidth/2, fillwidth/2, 0);

			Vector3 current = transform.position;

			for(int i = 0 ; i < fillerList.Length ; i++)
			{
				// Converts the cell index back to its column and row, shifts by half the texture
				// to centre the grid, then adds half a cell to reach the cell centre.
				Vector3 T = new Vector3((fillwidth*(i % fillerHorizontal)),(fillwidth*(i / fillerHorizontal))) - wh + os ;
				if(fillerList[i])
				{
					Gizmos.color = Color.red;
					Gizmos.DrawCube(T+current,Vector3.one * (fillwidth - 1 ));
				}
				else
				{
					Gizmos.color = Color.green;
					Gizmos.DrawWireCube(T+current,Vector3.one * (fillwidth - 1 ));
				}
			}
		}
	}

	public float Retention()
	{
		return retention;
	}
	
	bool IsGameRuning()
	{
		return false;
	}

	public void setGameRun()
	{
		if (renderer != null) 
		{
			renderer.enabled = true;
		}
	}
	
	public void setGameNotused()
	{
		if (renderer != null) 
		{
			renderer.enabled = false;
		}
	}

	public virtual void OnScriptStart()
	{

	}

	public bool[] GetFillRect()
	{
		return fillerList;
	}

	public virtual void FryingIsCompleted()
	{

	}
	
	void InitMesh()
	{
		MeshFilter mf = GetComponent<MeshFilter>();
		if(mf == null)
		{
			return;
		}
		Mesh mesh = new Mesh();
		mf.mesh = mesh;
		
		mesh.Clear();
		
		float s = 0.01f;
		
		// Half extents of the quad at 0.01 units per texel; the UVs map the whole texture across
		// it.
		float w = text.width * 0.5f * s;
		float h = text.height * 0.5f * s ;
		mesh.vertices = new Vector3[4]
		{
			new Vector3(-w,-h,0),
			new Vector3(-w,h,0),
			new Vector3(w,h,0),
			new Vector3(w,-h,0)
		};
		
		mesh.uv = new Vector2[4]
		{
			new Vector2(0,0),
			new Vector2(0,1),
			new Vector2(1,1),
			new Vector2(1,0)
		};
		
		mesh.triangles = new int[6]
		{
			0,1,2,
			0,2,3
		};
	}
}
