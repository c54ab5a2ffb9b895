// Stand-in for the nend icon-ad component: Show and Hide print the icon's state.
using UnityEngine;

public class NendAdIcon : MonoBehaviour
{
	public void Show()
	{
		Host.Print("nend: icon " + name + " shown");
	}

	public void Hide()
	{
		Host.Print("nend: icon " + name + " hidden");
	}
}
