using UnityEngine;

namespace GallaDex.TrackAndTrainFramework
{
	/// <summary>
	/// A track slot in the editor; isEmpty until a part is placed on it.
	/// </summary>
	public class BBOnCreateBaseController : MonoBehaviour {
		public bool isEmpty = true;
	}
}
