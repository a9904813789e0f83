/*
 * One tutorial step. It shows its own object and the listed objects, hides others, can pause the
 * game and bounces a pointer graphic. Closing it always restores normal time and the first car's
 * sound.
 */
using UnityEngine;

public class TutorialStage : MonoBehaviour
{
	public GameObject[] ShowObjects;

	public GameObject[] HideObjects;

	public UILabel[] Labels;

	public bool PauseGame;

	private GameObject Thumb;

	public void Start()
	{
		for (int i = 0; i < this.Labels.Length; i++)
		{
			// The label's authored text serves as the lookup key for its translation.
			string key = this.Labels[i].text;
			this.Labels[i].text = Configuration.LangDictionary[key];
		}
	}

	public void EnableStage()
	{
		Debug.Log("EnableStage " + base.gameObject.name);
		base.gameObject.SetActiveRecursively(true);
		for (int i = 0; i < this.ShowObjects.Length; i++)
		{
			this.ShowObjects[i].SetActiveRecursively(true);
		}
		for (int j = 0; j < this.HideObjects.Length; j++)
		{
			this.HideObjects[j].SetActiveRecursively(false);
		}
		if (this.PauseGame)
		{
			this.NullTimeScale();
		}
		// Thumb stays null when no ThumbBackground child exists, so the search repeats on every
		// enable. Once it is found, the tween is added only once.
		if (this.Thumb == null)
		{
			this.AnimateThumb();
		}
	}

	public void CloseStage()
	{
		base.gameObject.SetActiveRecursively(false);
		this.NormalizeTimeScale();
	}

	public void AnimateThumb()
	{
		if (base.gameObject.transform.FindChild("ThumbBackground") != null)
		{
			this.Thumb = base.gameObject.transform.FindChild("ThumbBackground").GetChild(0).gameObject;
			Vector3 localPosition = this.Thumb.transform.localPosition;
			// The tween swings 25 units either side of the start: from y=100 it ping-pongs between
			// 75 and 125, each leg taking 0.5 s.
			localPosition.y -= 25f;
			TweenPosition tweenPosition = this.Thumb.AddComponent<TweenPosition>();
			tweenPosition.from = localPosition;
			localPosition.y += 50f;
			tweenPosition.to = localPosition;
			tweenPosition.style = UITweener.Style.PingPong;
			tweenPosition.duration = 0.5f;
		}
	}

	public void NullTimeScale()
	{
		Time.timeScale = 0f;
		// Unlike the controller's version, this also mutes the first car's sound.
		RaceController.CarControllers[0].SoundControl.EnableSoundFunc(false);
	}

	public void NormalizeTimeScale()
	{
		Time.timeScale = 1f;
		RaceController.CarControllers[0].SoundControl.EnableSoundFunc(true);
	}
}
