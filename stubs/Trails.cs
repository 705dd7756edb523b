// Stand-in for Pigeon Coop's trail renderer: whether it emits; no trail is drawn.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails {
	public class TrailRenderer_Base : MonoBehaviour {
		public bool Emit;
	}
}
