// The Logo scene: the first scene. Its script asks the native side for its check, then loads the next scene.
using UnityEngine;

public static partial class Scenes
{
	static void Logo()
	{
		var logo = Script<global::Logo>(Obj("Logo"));
		logo.mLogoSound = Clip("LogoSound");
		logo.mLogo = Obj("LogoImage");
		logo.mFreedom = Obj("Freedom", active: false);
		Script<FreedomText>(logo.mFreedom).sysFreedomText = Text<SysFontText>("FreedomText", 0, 0, logo.mFreedom);
	}
}
