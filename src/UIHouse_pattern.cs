/*
 * Connects the house screen's pattern editor to its sliders: X and Y move the decal on
 * patternMaterial, and R, G and B tint it. CreatePatternSlider binds the handlers, shows the
 * pattern window and sets up the palette. DestroyPatternSlider hides the window again.
 * SetPaletteFlag is cleared while the editor is open and set again on close.
 */
using UnityEngine;

public partial class UIHouse :UIBase {
	/// <summary>
	/// The handlers are bound here, so slider changes only reach the material after this has run.
	/// </summary>
	private void CreatePatternSlider(){
		PatternSlider_X.SetValueChangedDelegate(PatternSlinderValueChange);
		PatternSlider_Y.SetValueChangedDelegate(PatternSlinderValueChange);
		
		PatternSlider_R.SetValueChangedDelegate(PatternSlinderColorChange);
		PatternSlider_G.SetValueChangedDelegate(PatternSlinderColorChange);
		PatternSlider_B.SetValueChangedDelegate(PatternSlinderColorChange);
		
		ShowHideCommonReturn(false);
		OpCloseTaTTooWindow(true);
		ColorPaletteInit();
		SetPaletteFlag = false;
	}
	
	private void DestroyPatternSlider(){
		OpCloseTaTTooWindow(false);
		SetPaletteFlag = true;
	}

	
	public void PatternSlinderValueChange(IUIObject obj){
		// A slider at 0.5 gives zero offset. Y is inverted so that raising its slider moves the
		// decal up. For example, X=0.8 and Y=0.8 give an offset of (0.3, -0.3).
		patternMaterial.SetTextureOffset("_DecalTex", new Vector2(PatternSlider_X.Value - 0.5f, 0.5f - PatternSlider_Y.Value));
	}
	
	public void PatternSlinderColorChange(IUIObject obj){

		// Alpha stays fixed at 1. Only the three channel sliders change the tint.
		patternMaterial.SetVector ("_Color", new Vector4 (PatternSlider_R.Value, PatternSlider_G.Value, PatternSlider_B.Value, 1.0f));
	}


	private void ShowHideComFirmCancelobj(bool isshow){
		ShowHideBottomFrameObj(isshow);
	}
	

	private void OpCloseTaTTooWindow(bool isshow){
		if(isshow){
			ShowHideComFirmCancelobj(true);
			TaTTooWindow.transform.localPosition = Vector3.zero;
			
		} else{
			ShowHideComFirmCancelobj(false);
			// The window is hidden by moving it 1000 units up rather than by deactivating it. The
			// show branch puts it back at the origin.
			TaTTooWindow.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
		}
	}
	
	private void FreeDiamondRadioBtnSetting()
	{
		
		// Joining the first L2Type radio button's group means that selecting this button clears
		// the others, and the reverse.
		freeDiamondRadioBtn.SetGroup(UIL2TypeWindow.instance.L2Type_rb[0].radioGroup);
		
		freeDiamondRadioBtn.SetValueChangedDelegate(UIL2TypeWindow.instance.RadioBtnChangeStateFunction);
		
		freeDiamondRadioBtn.name = "ShopLabel_FreeDiamond";
	}
}
