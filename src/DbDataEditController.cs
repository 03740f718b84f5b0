/*
 * Reads an XML table definition from a text asset at start, then places one selection button per
 * table. Choosing a table lays out one input area per column under Contents. Once every
 * primary-key field holds text, finishing an edit in a key field looks the row up through the
 * DbData singleton and fills the fields. The update buttons collect every field's text and pass it
 * to DbData.DataUpdate. All handlers share selectedIndex and find input areas by building scene
 * paths from column names, so the created objects must keep those names.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// DBデータ編集 画面
/// </summary>
public class DbDataEditController : MonoBehaviour
{
	/// <summary>
	/// 初期読み込みDBファイル
	/// </summary>
	public TextAsset DbFile;

	/// <summary>
	/// テーブル選択ボタンPrefab
	/// </summary>
	public GameObject TableSelectButtonPrefab;

	/// <summary>
	/// Integerカラム入力エリアPrefab
	/// </summary>
	public GameObject IntegerColumnPrefab;

	/// <summary>
	/// TextValueカラム入力エリアPrefab
	/// </summary>
	public GameObject TextColumnPrefab;

	/// <summary>
	/// MultiTextValueカラム入力エリアPrefab
	/// </summary>
	public GameObject MultiTextColumnPrefab;

	/// <summary>
	/// 編集エリアContents
	/// </summary>
	public GameObject Contents;

	/// <summary>
	/// メッセージ表示エリア
	/// </summary>
	public Text Message;

	/// <summary>
	/// Index into tableDefinition.TableList of the table whose inputs are shown. It is -1 until a
	/// table is chosen, and the primary-key and update handlers index the list with it.
	/// </summary>
	private int selectedIndex;

	/// <summary>
	/// テーブル定義.
	/// </summary>
	private TableDefinition tableDefinition;

	/// <summary>
	/// 生成したカラム入力エリア(Contents直下)のリスト.
	/// </summary>
	private List<GameObject> columnObjList;

	// テーブル選択ボタンエリアのPath.
	private const string tableListPath = "Canvas/TableInfo/Table/TableList";

	// 入力エリア(Contents直下)のPath.
	private const string contentsPath = "Canvas/ColumnsInfo/ScrollView/Contents";

	/// <summary>
	/// 開始処理
	/// </summary>
	void Start()
	{
		// DB定義読み込み.
		XmlDocument xmlDoc = new XmlDocument();
		// LoadXml throws if the asset text is not well-formed XML, so Start stops before any
		// button is placed.
		xmlDoc.LoadXml(DbFile.text);
		// TableDefinition is a MonoBehaviour, so it is attached as a component to this object
		// instead of being created with new; LoadXml then fills TableList.
		tableDefinition = this.gameObject.AddComponent<TableDefinition>();
		tableDefinition.LoadXml(xmlDoc);

		// テーブル選択ボタンを配置する.
		int index = 0;
		GameObject obj = null;
		foreach (var table in tableDefinition.TableList)
		{
			obj = Instantiate(TableSelectButtonPrefab);
			// SetParent with one argument keeps the world transform, which can change the local
			// scale, so the scale is reset to 1 on the next line.
			obj.transform.SetParent((GameObject.Find(tableListPath)).transform);
			obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			// Naming the button after the table lets the label lookup below and the colour changes
			// in OnClick_TableSelectButton find it by the path tableListPath/Name.
			obj.name = table.Name;
			GameObject.Find(tableListPath + "/" + table.Name + "/Text").GetComponent<Text>().text = table.Name;

			// Copying index into a per-iteration local gives each lambda its own value; with three
			// tables the buttons pass 0, 1 and 2.
			int eventIndex = index;
			obj.GetComponent<Button>().onClick.AddListener(() => OnClick_TableSelectButton(eventIndex));
			index++;
		}

		// 初期化.
		selectedIndex = -1;
	}

	/// <summary>
	/// テーブル選択ボタン押下処理.
	/// </summary>
	/// <param name="index">選択したテーブルの添字番号</param>
	public void OnClick_TableSelectButton(int index)
	{
		// Clicking the already selected table only clears the message and keeps the typed values.
		if (index.Equals(selectedIndex))
		{
			// 同じだったら何もしない.
			Message.text = string.Empty;
			// 処理終了.
			return;
		}

		// 選択状態にしてから、
		// テーブル定義を参照して入力エリアを配置する.
		GameObject.Find(tableListPath + "/" + tableDefinition.TableList[index].Name).GetComponent<Image>().color = new Color(1f, 1f, 0.752941f);

		// 配置済み入力エリアがあれば削除する.
		if (selectedIndex > -1)
		{
			// 既存オブジェクトを非選択状態にする.
			GameObject.Find(tableListPath + "/" + tableDefinition.TableList[selectedIndex].Name).GetComponent<Image>().color = new Color(0.752941f, 0.752941f, 1f);
		}
		// Null on the first selection, when no input areas exist yet.
		if (columnObjList != null)
		{
			foreach (var obj in columnObjList)
			{
				// 名称を変えてから、遅延処理した方がよいみたい.
				// なんかerrorでるし。
				obj.name = "destroyObj";
				// Destroy takes effect at the end of the frame, so the rename keeps the path
				// lookups below from finding an old object with the same column name.
				Destroy(obj);
			}
		}

		// 入力エリアを配置する.
		columnObjList = new List<GameObject>();
		string path;
		foreach (var column in tableDefinition.TableList[index].ColumnList)
		{
			GameObject obj;
			// Primary-key columns use the integer prefab whatever their DataType, because the
			// switch has only a default case. Only key inputs get the OnEndEdit_PrimaryKey
			// listener.
			if (column.PrimaryKey == true)
			{
				switch (column.DataType)
				{
					default:
						obj = Instantiate(IntegerColumnPrefab);
						break;
				}
				obj.transform.SetParent(Contents.transform);
				obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				obj.name = column.Name;
				// The path depends on obj.name having just been set to the column name.
				path = contentsPath + "/" + obj.name;
				GameObject.Find(path + "/Title").GetComponent<Text>().text = column.Caption;
				GameObject.Find(path + "/Value/Text").GetComponent<Text>().text = string.Empty;
				GameObject.Find(path + "/Value").GetComponent<InputField>().onEndEdit.AddListener(OnEndEdit_PrimaryKey);
			}
			else
			{
				// Non-key text and multi-line text columns get their own prefabs; int, real and
				// any other type use the integer prefab.
				switch (column.DataType)
				{
					case TableDefinition.ColumnType.textValue:
						obj = Instantiate(TextColumnPrefab);
						break;
					case TableDefinition.ColumnType.multiTextValue:
						obj = Instantiate(MultiTextColumnPrefab);
						break;
					default:
						obj = Instantiate(IntegerColumnPrefab);
						break;
				}
				obj.transform.SetParent(Contents.transform);
				obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				obj.name = column.Name;
				path = contentsPath + "/" + obj.name;
				GameObject.Find(path + "/Title").GetComponent<Text>().text = column.Caption;
				GameObject.Find(path + "/Value/Text").GetComponent<Text>().text = string.Empty;
			}
			// Kept so the next table selection can destroy these areas.
			columnObjList.Add(obj);
		}

		// 選択したテーブルのindexを保持しておく.
		selectedIndex = index;

		// メッセージを空にする.
		Message.text = string.Empty;
	}

	/// <summary>
	/// PrimaryKeyの入力処理
	/// </summary>
	/// <param name="value"></param>
	public void OnEndEdit_PrimaryKey(string value)
	{
		// 全キーが入力されているか確認.
		bool isAllKeyInputed = true;
		// The listener is attached only when a table is selected, so selectedIndex is a valid
		// index here.
		TableDefinition.Table table = tableDefinition.TableList[selectedIndex];
		Dictionary<string, string> pkDictionary = new Dictionary<string, string>();
		for (int i = 0; i < table.ColumnList.Count; i++)
		{
			if (table.ColumnList[i].PrimaryKey == true)
			{
				GameObject obj = GameObject.Find(contentsPath + "/" + table.ColumnList[i].Name + "/Value");
				// A missing input or empty text marks the keys as incomplete; for a two-key table
				// with one key filled, no lookup is made.
				if (obj != null && string.IsNullOrEmpty(obj.GetComponent<InputField>().text) == false)
				{
					pkDictionary.Add(table.ColumnList[i].Name, obj.GetComponent<InputField>().text);
				}
				else
				{
					isAllKeyInputed = false;
				}
			}
		}

		// SelectByKeys returns a column-name-to-value dictionary, which is used here as empty when
		// no row matched.
		if (isAllKeyInputed == true)
		{
			// 入力されたキーの情報を取得して入力部分へ反映.
			Dictionary<string, object> dict = SingletonMonoBehaviour<DbData>.Instance.SelectByKeys(table.Name, table.ColumnList, pkDictionary);

			// 入力エリアデータ生成.
			foreach (var column in table.ColumnList)
			{
				GameObject obj = GameObject.Find(contentsPath + "/" + column.Name + "/Value");
				// With no matching row, every field is blanked, including the keys just typed. A
				// nullable column whose value is null is blanked as well.
				if (dict.Count == 0 || (column.Nullable == true && dict[column.Name] == null))
				{
					obj.GetComponent<InputField>().text = string.Empty;
				}
				else
				{
					switch (column.DataType)
					{
						case TableDefinition.ColumnType.intValue:
						case TableDefinition.ColumnType.realValue:
							// Numbers are shown through ToString; other types are cast to string,
							// so their values must be strings or null.
							obj.GetComponent<InputField>().text = dict[column.Name].ToString();
							break;
						default:
							obj.GetComponent<InputField>().text = (string)dict[column.Name];
							break;
					}
				}
			}
		}

		// メッセージを空にする.
		Message.text = string.Empty;
	}

	/// <summary>
	/// 更新ボタン押下処理
	/// </summary>
	public void OnClick_UpdateButton()
	{
		// The message is set only after dataUpdate returns.
		dataUpdate();
		Message.text = "更新しました。";
	}

	/// <summary>
	/// 更新して戻るボタン押下処理
	/// </summary>
	public void OnClick_UpdateBackButton()
	{
		dataUpdate();
		// Writes the same way as the update button, then returns to the debug scene.
		SceneUtil.SceneChange("S99_Debug");
	}
	
	/// <summary>
	/// 戻るボタン押下処理
	/// </summary>
	public void OnClick_BackButton()
	{
		// シーン遷移する.
		SceneUtil.SceneChange("S99_Debug");
	}

	#region メソッド

	/// <summary>
	/// データ更新
	/// </summary>
	private void dataUpdate()
	{
		// Takes the current text of every column's input, empty strings included, keyed by column
		// name. A duplicate column name would make Add throw. The column definitions are passed
		// along with the text.
		TableDefinition.Table table = tableDefinition.TableList[selectedIndex];
		Dictionary<string, string> colDictionary = new Dictionary<string, string>();
		for (int i = 0; i < table.ColumnList.Count; i++)
		{
			string value = GameObject.Find(contentsPath + "/" + table.ColumnList[i].Name + "/Value").GetComponent<InputField>().text;
			colDictionary.Add(table.ColumnList[i].Name, value);
		}
		SingletonMonoBehaviour<DbData>.Instance.DataUpdate(table.Name, table.ColumnList, colDictionary);
	}
	#endregion
}
