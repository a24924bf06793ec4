using UnityEngine;

// "QUIT?" with OK and back buttons, slid up over the title by TitleScreen.BackPressed
public class QuitMenu : FContainer, FCapturedTouchableInterface, FSingleTouchableInterface
{
	MyButton okButton;
	MyButton backButton;

	public QuitMenu()
	{
		// above the title's curtain (sortZ 1) once the help page has the title's children drawn in z order
		sortZ = 2f;
		GUIPanel backdrop = new GUIPanel(new Vector2(Futile.screen.width * 0.8f, 150f), GamePlay.colBlueTextBase, GamePlay.guiBGFill, false);
		AddChild(backdrop);

		FLabel question = new FLabel("HeaderFontTop", "QUIT?");
		question.y = 35f;
		AddChild(question);

		backButton = new MyButton("symbolBack", GamePlay.colButtonBlue, 0.6f);
		backButton.SetPosition(-60f, -30f);
		AddChild(backButton);

		okButton = new MyButton("symbolOK", GamePlay.colButtonPurple, 0.6f);
		okButton.SetPosition(60f, -30f);
		AddChild(okButton);
	}

	public void ActivateMenu()
	{
		EnableSingleTouch();
	}

	public bool HandleSingleTouchBegan(FTouch touch)
	{
		Vector2 touchPos = GlobalToLocal(touch.position);
		if (okButton.BoundingBox.Contains(touchPos))
		{
			okButton.ButtonClickWithSpeed(0.1f);
			GamePlay.sharedGamePlay.QuitApp();
		}
		else if (backButton.BoundingBox.Contains(touchPos))
		{
			DisableSingleTouch();
			backButton.ButtonClickWithSpeed(0.1f);
			((TitleScreen)container).RemoveQuitMenu();
		}
		return true;
	}

	public void HandleSingleTouchMoved(FTouch touch) {}
	public void HandleSingleTouchEnded(FTouch touch) {}
	public void HandleSingleTouchCanceled(FTouch touch) {}
}
