/*
 * Captures the screen without the GUI camera's output and shows the capture in the nursery or
 * house photo window with three share buttons. It then saves a JPG copy to persistent storage.
 * takePhoto starts the screenShot coroutine. That coroutine may cap the longer side at 1024 and
 * scale, then hands off to CombineTexture, which stacks a QR code image under the capture before
 * SavePicture writes it. The isWriting flag spans this whole chain, and DestoryPhoto releases the
 * capture and buttons afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class ScreenShot : MonoBehaviour {
	/// <summary>
	/// Static, so every ScreenShot instance shares this value; screenShot sets it when the longer
	/// side exceeds the limit.
	/// </summary>
	private static bool needToResize = false;
	Texture2D screenTex;
	GameObject FacebookShare;
	GameObject SinaShare;
	GameObject WXShare;
	
	void doPhotoWindow(){
		GameObject PhotoFlowerObj = GameObject.Find("Phtoto");
		SimpleSprite PhotoFlower = PhotoFlowerObj.GetComponent<SimpleSprite>();
		
		PhotoFlower.SetTexture(screenTex);
		
		// Scales the width so the height is 630 with the screen's aspect kept; for example,
		// 1920x1080 gives 1920*630/1080 = 1120.
		PhotoFlower.SetSize(Screen.width*630/Screen.height,630);
		PhotoFlower.SetUVs(new Rect(0.0f,0.0f,1.0f,1.0f));
		if(newGameMain.instance.curScene == newGameMain.GameScene._GAMENURSERY){
			UINursery.instance.PhotoWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.SHOW_MODE_SHOW);
			// The background is 20 units larger each way than the photo, 1140x650 in the 1920x1080
			// example.
			UINursery.instance.PhotoBG.SetSize(Screen.width*630/Screen.height+20, 650.0f);
		}else{
			UIHouse.instance.PhotoBG.SetSize(Screen.width*630/Screen.height+20, 650.0f);
			UIHouse.instance.PhotoWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.SHOW_MODE_SHOW);
		}		
		
		FacebookShare = HelperTool.NewGameObject("UI/Share/FacebookShare");
		SinaShare = HelperTool.NewGameObject("UI/Share/SinaShare");
		WXShare = HelperTool.NewGameObject("UI/Share/WeChatShare");
		// The share buttons go into the photo window shown above, the nursery's or the house's.
		UIBase photoUI = newGameMain.instance.curScene == newGameMain.GameScene._GAMENURSERY ? (UIBase)UINursery.instance : UIHouse.instance;
		// Each button's world position is reused as its local position after reparenting, so the
		// prefab's placement becomes an offset inside the photo window.
		Vector3 p1 = FacebookShare.transform.position;
		FacebookShare.transform.parent = photoUI.PhotoWindow.transform;
		FacebookShare.transform.localPosition = p1;
		
		Vector3 p2 = SinaShare.transform.position;
		SinaShare.transform.parent = photoUI.PhotoWindow.transform;
		SinaShare.transform.localPosition = p2;
		
		Vector3 p3 = WXShare.transform.position;
		WXShare.transform.parent = photoUI.PhotoWindow.transform;
		WXShare.transform.localPosition = p3;
		
		UIButton FacebookSharePath = FacebookShare.GetComponent<UIButton>();
		// The button invokes this method by name on photoUI, so the nursery or house UI must
		// define it.
		FacebookSharePath.scriptWithMethodToInvoke = photoUI;
		FacebookSharePath.methodToInvoke = "FacebookSharePicture";
		LocalizationManager.SetVersionFunctionControl(FacebookSharePath);
		
		UIButton SinaSharePath = SinaShare.GetComponent<UIButton>();
		SinaSharePath.scriptWithMethodToInvoke = photoUI;
		SinaSharePath.methodToInvoke = "SinaSharePicture";
		LocalizationManager.SetVersionFunctionControl(SinaSharePath);		
		
		UIButton WXSharePath = WXShare.GetComponent<UIButton>();
		WXSharePath.scriptWithMethodToInvoke = photoUI;
		WXSharePath.methodToInvoke = "WXSharePicture";
		LocalizationManager.SetVersionFunctionControl(WXSharePath);
	}
	
	public void DestoryPhoto(){
		// No capture means there is nothing to free; a destroyed texture also compares equal to
		// null in Unity, so repeat calls return here.
		if(screenTex == null)
			return;
		
		UnityEngine.GameObject.Destroy(screenTex);
		UnityEngine.GameObject.Destroy(FacebookShare);
		UnityEngine.GameObject.Destroy(SinaShare);
		UnityEngine.GameObject.Destroy(WXShare);
	}
	
	private bool isWriting;
	public void takePhoto(){
		// Blocks overlapping captures; SavePicture clears the flag once the file step is done.
		if(!isWriting){
			isWriting = true;
			StartCoroutine(this.screenShot());
		}
	}

	public void ScaleTextureThenSave(Texture2D source,int targetWidth,int targetHeight ) {
        Texture2D result=new Texture2D(targetWidth,targetHeight,source.format,true);
        Color[] rpixels=new Color[targetWidth*targetHeight];
        for(int i = 0;i < targetHeight;i++) {
            for(int j=0;j<targetWidth;j++) {
                // Dividing by size minus one maps the first and last pixel to UV 0 and 1, so the
                // source edges are sampled exactly.
                rpixels[i*targetWidth+j]=source.GetPixelBilinear(((float)j)/((float)targetWidth-1),((float)i)/((float)targetHeight-1));
            }
        }
        result.SetPixels(rpixels, 0);
        result.Apply();
        SavePicture(result);
		UnityEngine.GameObject.Destroy(result);
    } 
	
	private void SavePicture(Texture2D tex) {
        byte[] bytes = tex.EncodeToJPG();
		
		// On the Windows web player nothing is written, yet isWriting is still cleared below.
		if(Application.platform != RuntimePlatform.WindowsWebPlayer){
			File.WriteAllBytes(Application.persistentDataPath + "/SavedScreen.jpg", bytes);
		}
	
		isWriting = false;
	}
	
	public IEnumerator screenShot() {
		// A far clip plane of zero keeps the GUI camera out of the frame being read;
		// WaitForEndOfFrame lets ReadPixels see the finished frame.
		GameObject.Find("EZGUI_Camera").camera.farClipPlane = 0.0f;
		yield return new WaitForEndOfFrame();
		
		//Width of your Screenshot
		float width = Screen.width;
		//Height of your Screenshot 
		float height = Screen.height;
		///width/height
		float ratio = width/height;//1.5 or 3/2
		int imageWidth = (int)width;
		int imageHeight = (int)height;
		//Creating a new Texture2D with the width and height from the screen
		screenTex = new Texture2D((int)width, (int)height, TextureFormat.RGB24, false);
		//Read Screen contents into the texture
		screenTex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		//Apply the Pixels read from the frame buffer to the texture
		screenTex.Apply();
		// Restores the GUI camera before the photo window is shown.
		GameObject.Find("EZGUI_Camera").camera.farClipPlane = 1000.0f;
		doPhotoWindow();
		
		int maxLimit = 1024;
		
		if(width > height){
			if(width > maxLimit){
				imageWidth = maxLimit;
				// For 1920x1080 the ratio is about 1.778, giving 1024x576.
				imageHeight = (int)(imageWidth/ratio);
				needToResize = true;
			}
		}else{
			// For 1080x1920 the ratio is 0.5625, giving 576x1024.
			if(height > 1024){
				imageHeight = maxLimit;
				imageWidth = (int)(imageHeight * ratio);
				needToResize = true;
			}
		}
		
		Debuger.Log("width is " + width + ", height is " + height + ", ratio is " + ratio + ",imageWidth is " + imageWidth + ", imageHeight is " + imageHeight);
		if(needToResize){
			TextureBilinearScale(screenTex, imageWidth, imageHeight);			
		}else{
			StartCoroutine(this.CombineTexture(screenTex));
		}
	}
	
	private void TextureBilinearScale(Texture2D tex, int width, int height) {
		TextureScale.Bilinear(tex,width,height);
		StartCoroutine(CombineTexture(tex));
	}
	
	IEnumerator CombineTexture( Texture2D texture ) {
		
		string textureName = "QR_Code_CN";
		
		Texture2D QRCodeTex = Resources.Load("Image/" + textureName , typeof(Texture2D)) as Texture2D;
 
		// Yields spread the pixel work over several frames.
		yield return 0;
		
		// The images are stacked: Unity pixel arrays start at the bottom row, so the QR code fills
		// the lowest rows and the capture sits above them.
		int width = Mathf.Max(texture.width,QRCodeTex.width);
		int height = texture.height + QRCodeTex.height;
		Texture2D result = new Texture2D(width,height);
		Color32 whiteColor = new Color32(255,255,255,255);

		// A white fill keeps any area beside the narrower image white.
		Color32[] finalColors = new Color32[width*height];

		for (int i = 0, imax = width * height; i < imax; ++i)
		{
			finalColors[i] = whiteColor;
		}

		yield return 0;

		Color32[] qrColors = QRCodeTex.GetPixels32();
		for (int i = 0; i < QRCodeTex.height ;i++)
		{
			for(int j = 0;j < QRCodeTex.width;j++)
				finalColors[i*width+j]=qrColors[i*QRCodeTex.width+j];
		}
		// The capture is copied as one flat block, starting at the first row above the QR code.
		texture.GetPixels32().CopyTo(finalColors, width * QRCodeTex.height);
		result.SetPixels32(finalColors);

		yield return 0;
  
		result.Apply();
		
		yield return 0;
		// Only the combined texture is destroyed; screenTex stays in use by the photo window until
		// DestoryPhoto.
		SavePicture(result);
		UnityEngine.GameObject.Destroy(result);
	}
}	
