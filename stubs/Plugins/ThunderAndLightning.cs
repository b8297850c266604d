// Stand-in for the thunder and lightning renderer effect: the flash is printed, not drawn.
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
	public class ThunderAndLightningScript : MonoBehaviour
	{
		public void CallIntenseLightning()
		{
			Debug.Log("lightning: intense flash");
		}
	}
}
