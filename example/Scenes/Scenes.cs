// The build list: each scene's build index, name and builder, as the host registers them.
using UnityEngine;

public static class Scenes
{
	public static void RegisterAll()
	{
		Host.RegisterScene(0, "splash", MenuScenes.BuildSplash);
		Host.RegisterScene(1, "gs_conversions", ConversionsScene.Build);
		Host.RegisterScene(2, "gs_kicking", KickingScene.Build);
		Host.RegisterScene(3, "gs_passingtargets", PassingTargetsScene.Build);
		Host.RegisterScene(4, "gs_sequence", SequenceScene.Build);
		Host.RegisterScene(5, "gs_mainmenu", MenuScenes.BuildMainMenu);
		Host.RegisterScene(6, "gs_dragdrop", DragDropScene.Build);
	}
}
