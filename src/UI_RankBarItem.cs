/*
 * Holds the text and image slots of one ranking row.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_RankBarItem : MonoBehaviour {
    public Text RankNum;
    public Image playerFace;
    public Text playerName;
    public Text playerScore;
    public Image BG;
}
