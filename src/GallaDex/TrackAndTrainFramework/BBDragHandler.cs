using UnityEngine;

namespace GallaDex.TrackAndTrainFramework
{
	/// <summary>
	/// A draggable prop image; renewImage is turned off once the image is dropped on a slot.
	/// </summary>
	public class BBDragHandler : MonoBehaviour {
		public bool renewImage = true;
	}
}
