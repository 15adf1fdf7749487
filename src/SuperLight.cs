/*
 * Plays a burst effect around a hero display, then runs a callback and hides itself. show resets
 * the lights and ring, shows the hero by id and starts showMovie: the two lights and the ring
 * scale up in turn, the lights rotate, and at 0.2 s createStar spawns 20 drifting star copies.
 * When light2's rotation ends, everything fades over 1 s, and the end of the ring's fade runs the
 * callback and clearAll. Disabling the object runs clearAll too, destroying the stars.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class SuperLight : MonoBehaviour
{
	public GameObject star;
	public UISprite light1;
	public UISprite light2;
	public UISprite ring;
	public RecuitShowHeroItem hero;
	
	private ArrayList starList;
	/// <summary>
	/// Stored by show and run once at the end of the fade; calling show again replaces it.
	/// </summary>
	private System.Action _callback;
	
	public void OnDisable ()
	{
		clearAll ();
	}
	
	public void show (int id, System.Action callback)
	{
		_callback = callback;
		// Stars from an earlier run are destroyed before the list is replaced.
		clearStar ();
		
		starList = new ArrayList ();
		
		gameObject.SetActive (true);
		light1.gameObject.SetActive (false);
		light2.gameObject.SetActive (false);
		ring.gameObject.SetActive (false);
		// Alphas go back to 1 because the fade at the end of a run leaves them at 0.
		light1.alpha = 1;
		light2.alpha = 1;
		ring.alpha = 1;
		
		
		hero.showInfo (id);
		hero.showMovie (null, false);
		
		showMovie ();
	}
	
	private void showMovie ()
	{
		
		// Timeline: light1 scales 0.6 to 1.5 first, light2 after a 0.2 s delay, the ring 0.6 to 3
		// after 0.4 s, each over 0.2 s; both lights then turn 30 degrees between 0.5 and 1.5 s.
		TweenScale tweenScale = MovieUtils.getComponent<TweenScale> (light1.gameObject);
		tweenScale.duration = 0.2f;
		tweenScale.from = new Vector3 (0.6f, 0.6f);
		tweenScale.to = new Vector3 (1.5f, 1.5f);
		tweenScale.ResetToBeginning ();
		tweenScale.PlayForward ();
		light1.gameObject.SetActive (true);
		
		tweenScale = MovieUtils.getComponent<TweenScale> (light2.gameObject);
		tweenScale.delay = 0.2f;
		tweenScale.duration = 0.2f;
		tweenScale.from = new Vector3 (0.6f, 0.6f);
		tweenScale.to = new Vector3 (1.5f, 1.5f);
		tweenScale.ResetToBeginning ();
		tweenScale.PlayForward ();
		light2.gameObject.SetActive (true);
		
		tweenScale = MovieUtils.getComponent<TweenScale> (ring.gameObject);
		tweenScale.delay = 0.4f;
		tweenScale.duration = 0.2f;
		tweenScale.from = new Vector3 (0.6f, 0.6f);
		tweenScale.to = new Vector3 (3, 3);
		tweenScale.ResetToBeginning ();
		tweenScale.PlayForward ();
		ring.gameObject.SetActive (true);
		
		
		TweenRotation tweenRotation = MovieUtils.getComponent<TweenRotation> (light1.gameObject);
		tweenRotation.delay = 0.5f;
		tweenRotation.duration = 1;
		tweenRotation.from = new Vector3 (0, 0, 0);
		tweenRotation.to = new Vector3 (0, 0, 30);
		tweenRotation.ResetToBeginning ();
		tweenRotation.PlayForward ();
		
		tweenRotation = MovieUtils.getComponent<TweenRotation> (light2.gameObject);
		tweenRotation.delay = 0.5f;
		tweenRotation.duration = 1;
		tweenRotation.from = new Vector3 (0, 0, 0);
		tweenRotation.to = new Vector3 (0, 0, 30);
		tweenRotation.ResetToBeginning ();
		tweenRotation.PlayForward ();
		// Clearing leaves the one listener added below as the only one run when this rotation
		// finishes; the fade chain hangs on light2's rotation alone.
		tweenRotation.onFinished.Clear ();
		EventDelegate.Add (tweenRotation.onFinished, () => {
			
			TweenAlpha tweenAlpha = MovieUtils.getComponent<TweenAlpha> (light1.gameObject);
			tweenAlpha.delay = 0;
			tweenAlpha.from = 1;
			tweenAlpha.duration = 1;
			tweenAlpha.to = 0;
			tweenAlpha.ResetToBeginning ();
			tweenAlpha.PlayForward ();
			tweenAlpha = MovieUtils.getComponent<TweenAlpha> (light2.gameObject);
			tweenAlpha.delay = 0;
			tweenAlpha.from = 1;
			tweenAlpha.duration = 1;
			tweenAlpha.to = 0;
			tweenAlpha.ResetToBeginning ();
			tweenAlpha.PlayForward ();
			tweenAlpha = MovieUtils.getComponent<TweenAlpha> (ring.gameObject);
			tweenAlpha.delay = 0;
			tweenAlpha.from = 1;
			tweenAlpha.duration = 1;
			tweenAlpha.to = 0;
			tweenAlpha.ResetToBeginning ();
			tweenAlpha.PlayForward ();
			
			
			// The final listener goes on the ring's fade; all three fades share delay and
			// duration, so they end together.
			tweenAlpha.onFinished.Clear ();
			// Stars fade over the same 1 s as the lights.
			hideStar ();
			
			EventDelegate.Add (tweenAlpha.onFinished, () => {
				if (_callback != null)
				{
					_callback ();
				}
				
				// clearAll deactivates this object, so OnDisable runs clearAll a second time.
				clearAll ();
			}, /*oneShot*/ true);
		}, /*oneShot*/ true);
		
		// Stars start at 0.2 s, as light2 begins to scale; Invoke finds the method by its name
		// string.
		Invoke ("createStar", 0.2f);
	}
	
	private void createStar ()
	{
		for (int i = 0; i < 20; i++)
		{
			GameObject go = NGUITools.AddChild (gameObject, star.gameObject);
			starList.Add (go);
			go.SetActive (true);
			TweenPosition tp = MovieUtils.getComponent<TweenPosition> (go);
			// Each star starts within 280 units of the centre on both axes and rises 50 to 120
			// units over 2 s after up to 0.5 s delay; x 100, y -40 and move 80 go from (100,-40)
			// to (100,40).
			tp.delay = UnityEngine.Random.Range (0, 0.5f);
			float x = UnityEngine.Random.Range (-280f, 280f);
			float y = UnityEngine.Random.Range (-280f, 280f);
			float move = UnityEngine.Random.Range (50f, 120f);
			tp.from = new Vector3 (x, y);
			tp.duration = 2;
			tp.to = new Vector3 (x, y + move);
			tp.ResetToBeginning ();
			tp.PlayForward ();
		}
	}
	
	
	/// <summary>
	/// Only fades the stars; they stay in starList until clearStar destroys them.
	/// </summary>
	private void hideStar ()
	{
		if (starList != null)
		{
			for (int i = 0; i < starList.Count; i++)
			{
				GameObject go = (GameObject)starList [i];
				
				TweenAlpha tweenAlpha = MovieUtils.getComponent<TweenAlpha> (go.gameObject);
				tweenAlpha.delay = 0;
				tweenAlpha.from = 1;
				tweenAlpha.duration = 1;
				tweenAlpha.to = 0;
				tweenAlpha.ResetToBeginning ();
				tweenAlpha.PlayForward ();
			}
		}
	}
	
	/// <summary>
	/// The list itself is kept; show replaces it with a new one.
	/// </summary>
	private void clearStar ()
	{
		if (starList != null)
		{
			for (int i = 0; i < starList.Count; i++)
			{
				GameObject go = (GameObject)starList [i];
				Destroy (go);
			}
		}
	}
	
	private void clearAll ()
	{
		clearStar ();
		
		gameObject.SetActive (false);
		light1.gameObject.SetActive (false);
		light2.gameObject.SetActive (false);
		ring.gameObject.SetActive (false);
	}
}
