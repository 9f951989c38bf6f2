using UnityEngine;

namespace GallaDex.TrackAndTrainFramework
{
	/// <summary>
	/// Marks the train: trigger scripts only test for this component.
	/// </summary>
	public class SplineWalker : MonoBehaviour {
	}
}
