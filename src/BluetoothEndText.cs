/*
 * Shows a game-interrupted notice. On Android it sets a SysFontText message in the system
 * language, falling back to English, and hides the SpriteText version; elsewhere it hides the
 * SysFontText one. While the component lives, its renderer's material is drawn at alpha 0.3.
 */
using UnityEngine;

public class BluetoothEndText : MonoBehaviour
{
	public SpriteText mPcInterruptedText;

	public SysFontText mAndroidInterruptedText;

	private void Start()
	{
		base.renderer.material.color = new Color(base.renderer.material.color.r, base.renderer.material.color.g, base.renderer.material.color.b, 0.3f);
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				this.mAndroidInterruptedText.Text = "게임이 중지 되었습니다";
			}
			else if (Application.systemLanguage == SystemLanguage.French)
			{
				this.mAndroidInterruptedText.Text = "jeu a été interrompu";
			}
			else if (Application.systemLanguage == SystemLanguage.Arabic)
			{
				this.mAndroidInterruptedText.Text = "انقطع اللعبة";
			}
			else if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				this.mAndroidInterruptedText.Text = "試合は中断されました";
			}
			else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
			{
				this.mAndroidInterruptedText.Text = "本场比赛被中断";
			}
			else
			{
				this.mAndroidInterruptedText.Text = "Game was interrupted";
			}
			this.mPcInterruptedText.active = false;
		}
		else
		{
			this.mAndroidInterruptedText.active = false;
		}
	}

	private void OnDestroy()
	{
		// Puts alpha back to 1, keeping the colour channels Start preserved.
		base.renderer.material.color = new Color(base.renderer.material.color.r, base.renderer.material.color.g, base.renderer.material.color.b, 1f);
	}
}
