using UnityEngine;

public class TextureUV : MonoBehaviour {
	
	public GameObject uvObj;
    private float scrollSpeed = 1f;
 
	// Use this for initialization
	void Start () {
 
	}
 
	void Update () {
		UpdateUV();
	}
 
 
	//Scrolls the "_MainTex" texture along y using time.
	void UpdateUV()
	{
		if(uvObj == null)
			return ;
        //Scroll main texture based on time
        float newTime = Time.time * scrollSpeed;
        
		// The offset keeps growing with time, and wrap-mode tiling turns it into a continuous
		// scroll.
		uvObj.renderer.material.SetTextureOffset ("_MainTex", new Vector2(0, newTime));
		
	}
}
