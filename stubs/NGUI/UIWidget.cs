// A plain stand-in for the NGUI widgets that myadd fills.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		Center
	}

	public int width;
	public int height;
	public Pivot pivot;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
