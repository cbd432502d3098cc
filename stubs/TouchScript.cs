// Stand-in for the TouchScript input library, which no registry serves here: the two gestures that
// GameHandler listens to, each with a call that the host (example/) makes for a touch.
using System;
using UnityEngine;

namespace TouchScript.Behaviors {
}

namespace TouchScript.Events {
}

namespace TouchScript.Hit {
}

namespace TouchScript.Gestures {
	public class PressGesture : MonoBehaviour {
		public event EventHandler<EventArgs> Pressed;

		// Stand-in only: a finger goes down on this object.
		public void Press () {
			Pressed?.Invoke (this, EventArgs.Empty);
		}
	}

	public class ReleaseGesture : MonoBehaviour {
		public event EventHandler<EventArgs> Released;

		// Stand-in only: the finger is lifted.
		public void Release () {
			Released?.Invoke (this, EventArgs.Empty);
		}
	}
}
