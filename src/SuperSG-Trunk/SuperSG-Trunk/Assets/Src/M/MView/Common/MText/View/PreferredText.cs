/*
 * Each frame, sets the layout element's preferred height to the larger of the two text generators'
 * line counts times DefaultLineHeight, so 3 lines at 38 give 114.
 */
using UnityEngine;
using UnityEngine.UI;

class PreferredText : MonoBehaviour {
	public int DefaultLineHeight = 38;

	void Update() {
		int lineCount =  gameObject.GetComponent<Text>().cachedTextGeneratorForLayout.lineCount;
		if (gameObject.GetComponent<Text>().cachedTextGenerator.lineCount > lineCount) {
			lineCount = gameObject.GetComponent<Text>().cachedTextGenerator.lineCount;
		}
		gameObject.GetComponent<LayoutElement>().preferredHeight = lineCount * DefaultLineHeight;
	}
}
