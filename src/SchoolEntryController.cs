/*
 * Runs the school entry screen. Start shows the current team beside the last sent entry, and the
 * entry button sends the team data by mail. SendMail attaches a new MailController for each
 * attempt. Its completion callback either retries once with the second mail settings or stores the
 * result in mailStatus. Update polls mailStatus each frame to show the completed panel or the
 * network warning. A successful send saves the entry record to GameData, and the retry button
 * clears the status so the player can send again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class SchoolEntryController : MonoBehaviour
{
	public GameObject NetworkWarningPanel;
	public GameObject EntryCompletedPanel;
	public Button EntryButton;
	public Text TeamPower;
	public Text Coach;
	public Text Manager;
	public Text SchoolName;
	public Text Prefecture;
	public Text EntryDate;
	public Text EntryTeamPower;
	public Text EntryCoach;
	public Text EntryManager;
	public Text EntrySchoolName;
	public Text EntryPrefecture;
	public Text ErrorText;
	
	// 二重起動防止
	private bool isButtonPressed;
	
	MailController.MailSendResult mailStatus;
	double teamPower;
	
	/// <summary>
	/// Counts failed sends since the entry button was pressed; one failure earns a single retry
	/// with the second settings.
	/// </summary>
	int errorCount;
	
	void Start()
	{
		GameData.Instance.PreviousScenesId = (int)ConstValue.SceneId.SchoolEntry;

		TeamPower.text = "：" + TeamPowerController.GetTeamPower();
		// Coach and manager ids are 1-based list positions, while PrefectureId indexes its list
		// directly.
		Coach.text = "：" + DbData.Instance.CoachList[GameData.Instance.Coach - 1].Name;
		Manager.text = "：" + DbData.Instance.ManagerList[GameData.Instance.Manager - 1].Name;
		SchoolName.text = "：" + GameData.Instance.SchoolName+"高校";
		Prefecture.text = "："+ DbData.Instance.PrefectureList[GameData.Instance.PrefectureId].Name;
		EntryDate.text = GameData.Instance.EntryDate;
		EntryTeamPower.text = "："+ GameData.Instance.EntryTeamPower;
		// An id of 0 or an empty name means no entry has been sent yet and shows a blank value.
		EntryCoach.text = "："+ (GameData.Instance.EntryCoach == 0 ? string.Empty :DbData.Instance.CoachList[GameData.Instance.EntryCoach - 1].Name);
		EntryManager.text = "："+ (GameData.Instance.EntryManager == 0 ? string.Empty : DbData.Instance.ManagerList[GameData.Instance.EntryManager - 1].Name);
		EntrySchoolName.text = "："+ (GameData.Instance.EntrySchoolName == string.Empty ? string.Empty : GameData.Instance.EntrySchoolName+"高校");
		EntryPrefecture.text = "："+ (GameData.Instance.EntryPrefectureId == 0 ? string.Empty :DbData.Instance.PrefectureList[GameData.Instance.EntryPrefectureId].Name);

		NetworkWarningPanel.SetActive(false);
		AdManager.HideBanner (AdManager.BannerPosition.Bottom);
	}

	void Update()
	{
		// Polled every frame because the callback only stores the result; the matching panel is
		// activated again each frame while the status stays set.
		switch (mailStatus)
		{
			case MailController.MailSendResult.Success:
				EntryCompletedPanel.SetActive(true);
				break;
			case MailController.MailSendResult.Error:
			case MailController.MailSendResult.Cancelled:
				NetworkWarningPanel.SetActive(true);
				break;
			default:
				break;
		}
	}

	public void OnClick_OthersButton()
	{
		// 二重起動防止用
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		
		SceneUtil.SceneChange("S16_Others", 0.2f, Color.black);
	}
	
	
	public void OnClick_EntryButton()
	{
		// The button stays disabled until the retry button re-enables it; isButtonPressed is not
		// used here.
		EntryButton.interactable = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		
		errorCount = 0;
		SendMail(false);
	}
	
	public void OnClick_RetryButton()
	{
		// 二重起動防止用
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		
		EntryButton.interactable = true;
		// Resetting to None stops Update from reopening the warning panel.
		mailStatus = MailController.MailSendResult.None;
		NetworkWarningPanel.SetActive(false);
		isButtonPressed = false;
	}
	
	// 送信終了時に呼ばれる
	void mailSendCompleted(MailController.MailSendResult result, Exception e)
	{
		// エラーの場合、送信中止の場合
		if (result == MailController.MailSendResult.Error && errorCount == 0)
		{
			// リトライ
			errorCount++;
			// Only the first Error triggers a retry; Cancelled, a second Error or Success is
			// stored as the final result.
			SendMail(true);
		}
		else
		{
			mailStatus = result;
			ErrorText.text = e.Message;
			// The entry record is saved only once the mail has gone.
			if (result == MailController.MailSendResult.Success)
			{
				// Values are copied from the current game; Start later shows them as the last
				// entry.
				GameData.Instance.EntryDate = System.DateTime.Now.ToString("yyyy年M月d日H時m分");
				GameData.Instance.EntryTeamPower = TeamPowerController.GetTeamPower().ToString();
				GameData.Instance.EntryCoach = GameData.Instance.Coach;
				GameData.Instance.EntryManager = GameData.Instance.Manager;
				GameData.Instance.EntrySchoolName = GameData.Instance.SchoolName;
				GameData.Instance.EntryPrefectureId = GameData.Instance.PrefectureId;
				GameData.Instance.Save();
			}
		}
	}

	public void OnClick_OKButton(){
		SceneUtil.SceneChange("S21_Ending", "bgm_ending", 1f, Color.black);
	}
	
	public void OnClick_SkipButton(){
		SceneUtil.SceneChange("S21_Ending", "bgm_ending", 1f, Color.black);
	}
	
	void SendMail(bool retry)
	{
		try
		{
			// A new component is added for each attempt, so a retry runs on a fresh MailController
			// with its own handler.
			MailController mc = gameObject.AddComponent<MailController>();
			string fromAddress;
			
			// The first attempt and the retry use different server, account and sender settings;
			// the last Send argument is true only on the first attempt.
			if (!retry)
			{
				mc.SmtpHost = "smtp.gmail.com";
				mc.SmtpPort = 587;
				mc.SmtpUserName = "entry.sender@mail.example";
				mc.SmtpPassword = "YOUR_SMTP_PASSWORD";
				mc.SendCompleted += mailSendCompleted;
				fromAddress = "entry@sender.example";
			}
			else
			{
				mc.SmtpHost = "mail.sender.example";
				mc.SmtpPort = 587;
				mc.SmtpUserName = "sender1";
				mc.SmtpPassword = "YOUR_SMTP_PASSWORD";
				mc.SendCompleted += mailSendCompleted;
				fromAddress = "sender1@sender.example";
			}

			// The subject ends with a timestamp to the millisecond, so each attempt has a distinct
			// subject.
			mc.Send(fromAddress, "entry-data@receiver.example", "おかず甲子園全国編データ" + System.DateTime.Now.ToString("yyMMddHHmmssfff") , getSendData(), !retry);
		}
		catch (Exception e)
		{
			// An exception while sending falls back to the retry settings once; if the retry also
			// throws, Error is stored for Update to show.
			if (!retry)
			{
				// リトライ
				SendMail(true);
			}
			else
			{
				mailStatus = MailController.MailSendResult.Error;
				ErrorText.text = e.Message;
			}
		}
	}
	
	/// <summary>
	/// Builds one tab-separated line of quoted fields: device data and start time, then game values
	/// written as uppercase hexadecimal with a fixed minimum width, so a RoundCount of 10 becomes
	/// 000A.
	/// </summary>
	string getSendData()
	{
		StringBuilder builder = new StringBuilder();

		// 端末ID
		builder.Append("\"").Append(SystemInfo.deviceUniqueIdentifier).Append("\"");
		// 端末情報
		builder.Append("\t\"").Append(SystemInfo.deviceModel).Append("\"");
		// OS
		builder.Append("\t\"").Append(SystemInfo.operatingSystem).Append("\"");

		// ゲーム開始日時
		builder.Append("\t\"").Append(GameData.Instance.StartTime.ToString()).Append("\"");
		// 周目数
		builder.Append("\t\"").Append(string.Format("{0:X4}", GameData.Instance.RoundCount)).Append("\"");

		// 学校名
		builder.Append("\t\"").Append(GameData.Instance.SchoolName).Append("\"");
		// 都道府県
		builder.Append("\t\"").Append(string.Format("{0:X2}", GameData.Instance.PrefectureId)).Append("\"");
		// チーム総合力
		builder.Append("\t\"").Append(string.Format("{0:X3}", int.Parse(TeamPowerController.GetTeamPower().ToString()))).Append("\"");
		// コーチ
		builder.Append("\t\"").Append(string.Format("{0:X2}", GameData.Instance.Coach)).Append("\"");
		// マネージャー
		builder.Append("\t\"").Append(string.Format("{0:X2}", GameData.Instance.Manager)).Append("\"");
		
		// Members follow in fielder, pitcher, first sub order; each writes its serial id, its
		// position only when it is a fielder, then every status.
		for(int i = 0; i < 3; i++)
		{
			List<MemberData> targetList = null;

			switch(i)
			{
				case 0:
					targetList = GameData.Instance.FielderList;
					break;
				case 1:
					targetList = GameData.Instance.PitcherList;
					break;
				case 2:
					targetList = GameData.Instance.SubMember1List;
					break;
			}

			foreach (MemberData member in targetList)
			{
				// 選手ID
				builder.Append("\t\"").Append(string.Format("{0:X3}", member.SerialId)).Append("\"");

				// ポジション
				if(i == 0){
					builder.Append("\t\"").Append(string.Format("{0:X1}", member.Position)).Append("\"");
				}
				
				// ステータス
				for(int j = 0; j < member.StatusList.Count; j++)
				{
					// Statuses are scaled by 10 and truncated, so 12.34 becomes 123, written as
					// 07B.
					builder.Append("\t\"").Append(string.Format("{0:X3}", (int)(member.StatusList[j] *10))).Append("\"");
				}
			}
		}
		
		return builder.ToString();
	}
}
