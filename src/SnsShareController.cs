/*
 * Shows a reward notice after sharing. SetSnsShareData activates the object and fills the point
 * and ticket texts, and the confirm button hides it directly or through the panel controller when
 * one is set.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// SNSシェアアラートクラス
/// </summary>
public class SnsShareController : MonoBehaviour {

	/// <summary>
	/// パネルコントローラ
	/// </summary>
	public PanelController panelControler;

	/// <summary>
	/// SNSシェアポイントの注釈
	/// </summary>
	public Text PointText;

	public Text TicketText;

    public void SetSnsShareData(int point, int ticket) {
        gameObject.SetActive(true);
        this.PointText.text = point.ToString() + "ポイントを獲得！";

        // A ticket count of zero blanks the ticket line instead of showing zero tickets.
        if (ticket.Equals(0))
        {
            this.TicketText.text = string.Empty;
        }
        else
        {
            this.TicketText.text = ticket.ToString() + "枚のチケットを獲得！";
        }
    }

	public void OnClick_ConfirmButton() {
		if (panelControler == null) {
			gameObject.SetActive (false);
		} else {
			panelControler.Deactivate ();
		}
	}
}
