/*
 * Button handler that looks up the enemy named by its child Text through the LoadIfo component on
 * ENEMY_INFO. When its own sprite is that enemy's image, it opens obj as a detail panel showing
 * the sprite, the name and the two texts.
 */
using UnityEngine;
using UnityEngine.UI;
public class butten : MonoBehaviour {
	public GameObject obj;
	public GameObject ENEMY_INFO;
	EnemyInfo EnemyInFo;

	public void OnClick()
	{
		string name=transform.GetChild (0).GetComponent<Text> ().text;
		EnemyInFo=ENEMY_INFO.gameObject.GetComponent<LoadIfo> ().FindEnemyForName (name);
		if (GetComponent<Image> ().sprite ==Resources.Load<Sprite> (EnemyInFo.Image))
		{
			obj.gameObject.SetActive (true);
			obj.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = gameObject.GetComponent<Image> ().sprite;
			obj.transform.GetChild (0).transform.GetChild (0).GetComponent<Text>().text=EnemyInFo.name;
			obj.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text=EnemyInFo.tucaoTex;
			obj.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ().text = EnemyInFo.enemyTxt;
			}
	}
}
