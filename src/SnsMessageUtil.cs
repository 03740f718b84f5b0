/*
 * Builds the text of a social post: a fixed heading, one numbered line per FielderList player with
 * the name looked up by serial id, and a closing line that only Twitter gets with a hashtag.
 */
using System.Text;

/// <summary>
///  投稿メッセージ作成クラス
/// </summary>
public class SnsMessageUtil {

   /// <summary>
	/// SNSへの投稿メッセージを生成して返却する
	/// </summary>
	public static string GetSnsPostMessage(SnsUtil.SnsType snsType) {
		StringBuilder sb = new StringBuilder();
		sb.Append("これが俺のナインだ！\n");
		int i = 0;
		foreach (MemberData md in SingletonMonoBehaviour<GameData>.Instance.FielderList) {
			// The number and the name are joined with no separator.
			sb.Append((i+1).ToString() + SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(md.SerialId).Name + "\n");
			i++;
		}
		switch (snsType) {
		case SnsUtil.SnsType.Twitter:
			sb.Append("最強のおかずで甲子園を目指すアプリ #okazuz\n");
			break;
		case SnsUtil.SnsType.Facebook:
		default:
			sb.Append("最強のおかずで甲子園を目指すアプリ\n");
			break;
		}
		return sb.ToString();
	}

}
