// The scenes the host builds: the objects each scene's scripts look up, with placeholders for art.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Registers every scene of both parts with the engine stand-in.</summary>
	public static void Register()
	{
		Host.RegisterScene("title", Title);
		Host.RegisterScene("controller_type", ControllerType);
		Host.RegisterScene("main1", Main1);
		Host.RegisterScene("features", FeaturesScene);
		Host.RegisterScene("paint", PaintScene);
		Host.RegisterScene("thunder", ThunderScene);
		Host.RegisterScene("mesh", MeshScene);
	}

	/// <summary>A named object holding the given components, under an optional parent.</summary>
	public static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	static Camera MainCamera(Vector3 position)
	{
		GameObject cam = Make("Main Camera", null, typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.position = position;
		return cam.GetComponent<Camera>();
	}

	static void Title()
	{
		MainCamera(new Vector3(0, 0, -10));
		Title title = Make("Title", null, typeof(Title)).GetComponent<Title>();
		title.title_skin = new GUISkin { name = "title_skin" };
		title.new_skin = new GUISkin { name = "new_skin" };
		Make("GooglePlay_On", null, typeof(GooglePlay_On));
		Make("admob_run", null, typeof(admob_run));
		Make("NendAdIcon1", null, typeof(NendAdIcon));
		foreach (string jet in new[] { "Jet_Eff_L", "Jet_Eff_R" })
			Make(jet, null, typeof(ParticleSystem)).GetComponent<ParticleSystem>().Emit(20);
	}
}
