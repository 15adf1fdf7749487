using UnityEngine;

/// <summary>
/// A guide movie: its actor moves from one place to another, then the callback runs.
/// </summary>
public class GuideMovie1 : BaseMonoBehaviour {
	public GameObject actor;
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;

	public void showGuide(System.Action callback){
		TweenPosition tp = MovieUtils.getComponent<TweenPosition>(actor);
		tp.from = from;
		tp.to = to;
		tp.duration = duration;
		tp.ResetToBeginning();
		tp.PlayForward();
		tp.onFinished.Clear();
		EventDelegate.Add(tp.onFinished, () => {
			if(callback != null)
				callback();
		}, true);
	}
}
