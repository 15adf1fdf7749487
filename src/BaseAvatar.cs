using UnityEngine;

/// <summary>
/// A hero figure: its model sprite is named after the hero and its action, faces left or right
/// and can jump.
/// </summary>
public class BaseAvatar : BaseMonoBehaviour {
	public enum Action {
		stand
	}
	public enum Direct {
		left,
		right
	}

	public UISprite model;
	public float jumpHeight = 30;
	public float jumpUpTime = 0.2f;
	public float jumpDownTime = 0.15f;
	private string modelName = string.Empty;
	private Action state = Action.stand;
	private Direct direct = Direct.left;

	public Action changeState{
		get{
			return state;
		}
		set{
			state = value;
			showModel();
		}
	}

	/// <summary>
	/// Right is the left-facing art mirrored.
	/// </summary>
	public Direct changeDirect{
		get{
			return direct;
		}
		set{
			direct = value;
			model.transform.localScale = new Vector3(value == Direct.right ? -1 : 1, 1, 1);
		}
	}

	public void show(string name){
		modelName = name;
		showModel();
	}

	private void showModel(){
		model.spriteName = modelName + "_" + state;
	}

	/// <summary>
	/// Up jumpHeight over jumpUpTime, then down to to over jumpDownTime, then the callback.
	/// </summary>
	public void showJump(Vector2 from, Vector2 to, System.Action callback){
		TweenPosition tp = MovieUtils.getComponent<TweenPosition>(model.gameObject);
		tp.delay = 0;
		tp.from = from;
		tp.to = new Vector3((from.x + to.x) / 2, from.y + jumpHeight);
		tp.duration = jumpUpTime;
		tp.ResetToBeginning();
		tp.PlayForward();
		tp.onFinished.Clear();
		EventDelegate.Add(tp.onFinished, () => {
			tp.from = tp.to;
			tp.to = to;
			tp.duration = jumpDownTime;
			tp.ResetToBeginning();
			tp.PlayForward();
			EventDelegate.Add(tp.onFinished, () => {
				if(callback != null)
					callback();
			}, true);
		}, true);
	}
}
