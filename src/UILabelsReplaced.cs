/*
 * Replaces each label's text with its translation, using the current text as the key.
 */
using UnityEngine;

public class UILabelsReplaced : MonoBehaviour
{
	public UILabel[] Labels;

	private void Start()
	{
		for (int i = 0; i < this.Labels.Length; i++)
		{
			this.Labels[i].text = Configuration.LangDictionary[this.Labels[i].text];
		}
	}
}
