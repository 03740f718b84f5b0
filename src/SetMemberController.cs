/*
 * Builds and wires the slot objects of a team roster screen. Awake instantiates MemberPrefab under
 * four parent lists (fielders, pitchers, subs, and a second sub or bench list) and names each
 * instance "1", "2" and so on by position. Every later method finds slots by those names or by
 * fixed scene paths built the same way. AddButtonAndButtonEvents turns filled slots into buttons,
 * while AttachAllEventTriggers, AttachEventTriggers and DeleteAllEventTriggers manage EventTrigger
 * entries for click, drag and pointer-up. All input is forwarded to the public Action fields, with
 * a 1-based slot index for clicks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SetMemberController : MonoBehaviour {

	/// <summary>
	/// メンバーオブジェクトのPrefab
	/// </summary>
	public GameObject MemberPrefab;

	// チームビルダー画面の野手一覧要素
	public GameObject FielderParent;

	// チームビルダー画面の投手一覧要素
	public GameObject PitcherParent;

	// チームビルダー画面のサブ一覧要素
	public GameObject SubParent;

	// チームビルダー画面のサブ2一覧要素
	public GameObject Sub2Parent;

	// 操作対象オブジェクト
	public GameObject Member;

	/// <summary>
	/// サブ2枠の数を決める種別
	/// </summary>
	public int SetType;

	/// <summary>
	/// When true, CreateMemberObjects deactivates the child named "Rot" in every slot it creates.
	/// </summary>
	public bool DeactiveRotObject;

	/// <summary>
	/// Picks which group of GameData lists AddButtonAndButtonEvents counts. Team reads the plain
	/// lists, EnemyTeam reads the Enemy lists, and MyTeam falls to the default branches that read
	/// the MyTeam lists.
	/// </summary>
	public enum SetTeamType {
		Team,
		EnemyTeam,
		MyTeam
	}

	/// <summary>
	/// Click callbacks receive the 1-based slot index. Each starts as an empty lambda, so a click
	/// before a handler is assigned does nothing.
	/// </summary>
	public System.Action<int> OnClickFielderColumn = (a) => {
	};

	public System.Action<int> OnClickPitcherColumn = (a) => {
	};

	public System.Action<int> OnClickSubColumn = (a) => {
	};

	public System.Action<int> OnClickBenchColumn = (a) => {
	};

	/// <summary>
	/// Drag and pointer-up callbacks take no arguments and, like the click callbacks, default to
	/// no-ops.
	/// </summary>
	public System.Action _OnDrag = () => {
	};

	public System.Action _OnPointerUp = () => {
	};

	/// <summary>
	/// Slots are created in Awake so that they exist before any later call to
	/// AddButtonAndButtonEvents looks them up by name.
	/// </summary>
	void Awake () {
		CreateMemberObjects ();
	}

    /// <summary>
    /// メンバーオブジェクトを生成する
    /// </summary>
    void CreateMemberObjects () {
		Transform CreateTransform = null;
		int createUnits = 0;

		// Pass 0 fills the fielder list, 1 the pitcher list, 2 the sub list and 3 the second sub
		// list. Each pass sets both the slot count and the parent, then runs the shared creation
		// loop.
		for (int type = 0; type < 4; type++) {
			switch (type) {
			case 0:
				createUnits = ConstValue.FielderMemberCount;
				CreateTransform = FielderParent.transform;
				break;
			case 1:
				createUnits = ConstValue.PitcherMemberCount;
				CreateTransform = PitcherParent.transform;
				break;
			case 2:
				createUnits = ConstValue.SubMemberCount;
				CreateTransform = SubParent.transform;
				break;
			default:
				// SetType 0 creates ConstValue.Sub2MemberCount slots, and any other value,
				// including 1, creates a fixed 10.
				switch (SetType) {
				case 0:
					createUnits = ConstValue.Sub2MemberCount;
					break;
				case 1:
				default:
					createUnits = 10;
					break;
				}
				CreateTransform = Sub2Parent.transform;
				break;
			}

			// Slots are named by 1-based position, so a count of 9 gives children "1" through "9".
			// AddButtonAndButtonEvents and the path-based lookups depend on exactly these names.
			for (int unit = 0; unit < createUnits; unit++) {
				GameObject go = Instantiate (MemberPrefab);
                // SetParent keeps the world transform by default, which can leave a local scale
                // other than one under a scaled canvas, so the scale is reset afterwards.
                go.transform.SetParent(CreateTransform);
                go.transform.localScale = new Vector3(1f, 1f, 1f);
                go.name = (unit + 1).ToString();

                if (DeactiveRotObject) {
                    // Transform.Find returns null when the prefab has no child named "Rot", so the
                    // prefab must have one whenever DeactiveRotObject is set.
                    go.transform.Find("Rot").gameObject.SetActive(false);
                }
			}
		}
	}

    /// <summary>
    /// メンバーオブジェクトにボタンとボタンイベントを付加する
    /// </summary>
    public void AddButtonAndButtonEvents(SetTeamType setTeamType) {
        // Uses the same four passes and slot counts as CreateMemberObjects, so every name looked
        // up here exists. The count is how many players the chosen team has in that list, and only
        // slots below it become buttons.
        for (int type = 0; type < 4; type++) {
            Transform newFindTransform = null;
            int units = 0;
            int count = 0;

            switch (type) {
            case 0:
                newFindTransform = FielderParent.transform;
                units = ConstValue.FielderMemberCount;
                // Team reads FielderList, EnemyTeam reads EnemyFielderList, and anything else
                // reads MyTeamFielderList. The pitcher, sub and second sub passes follow the same
                // pattern.
                switch (setTeamType) {
                case SetTeamType.Team:
        		    count = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
                break;
                case SetTeamType.EnemyTeam:
        		    count = SingletonMonoBehaviour<GameData>.Instance.EnemyFielderList.Count;
                break;
                default:
                    count = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count;
                    break;
                }
                break;
            case 1:
                newFindTransform = PitcherParent.transform;
                units = ConstValue.PitcherMemberCount;
                switch (setTeamType) {
                case SetTeamType.Team:
        		    count = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
                break;
                case SetTeamType.EnemyTeam:
        		    count = SingletonMonoBehaviour<GameData>.Instance.EnemyPitcherList.Count;
                break;
                default:
                    count = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count;
                    break;
                }
                break;
            case 2:
                newFindTransform = SubParent.transform;
                units = ConstValue.SubMemberCount;
                switch (setTeamType) {
                case SetTeamType.Team:
        		    count = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
                break;
                case SetTeamType.EnemyTeam:
        		    count = SingletonMonoBehaviour<GameData>.Instance.EnemySubList.Count;
                break;
                default:
                    count = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count;
                    break;
                }
                break;
            default:
                newFindTransform = Sub2Parent.transform;
                // Must match the SetType branch taken at creation, because units decides how many
                // children are expected under Sub2Parent.
                switch (SetType) {
                case 0:
                units = ConstValue.Sub2MemberCount;
                switch (setTeamType) {
                case SetTeamType.Team:
                    count = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
                break;
                case SetTeamType.EnemyTeam:
                    count = SingletonMonoBehaviour<GameData>.Instance.EnemySub2List.Count;
                break;
                default:
                    count = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count;
                    break;
                }
                break;
                    case 1:
                default:
                units = 10;
                switch (setTeamType) {
                case SetTeamType.Team:
                    // When SetType is not 0, one slot past the last player is also made clickable.
                    // For example, 4 players give a count of 5, so slots "1" to "5" get buttons,
                    // and the units bound caps this at 10.
                    count = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count + 1;
                break;
                case SetTeamType.EnemyTeam:
                    count = SingletonMonoBehaviour<GameData>.Instance.EnemySub2List.Count + 1;
                break;
                default:
                    count = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count + 1;
                    break;
                }
                    break;
                }
                break;
            }

            // Slots at or past count get no Button, so empty positions do not react to clicks. A
            // count larger than units is cut off by the loop bound.
            for (int unit = 0; unit < units; unit++) {
                if (unit < count) {
                    newFindTransform.transform.Find((unit + 1).ToString()).gameObject.AddComponent<Button>();
                    Button button = newFindTransform.transform.Find((unit + 1).ToString()).gameObject.GetComponent<Button>();
                    // Only the pressed and disabled tints change, both to white with alpha 0. The
                    // other tints keep the Button defaults.
                    ColorBlock cb = button.colors;
		            cb.pressedColor = new Color(1f, 1f, 1f, 0f);
                    cb.disabledColor = new Color(1f, 1f, 1f, 0f);
                    button.colors = cb;

                    // The loop variable unit is shared by all iterations, so it is copied into
                    // index inside the body. Each listener then keeps its own value, so the third
                    // slot always reports 3.
                    int index = unit + 1;
                    // The pass number picks the forwarding method: fielder, pitcher, sub, or the
                    // bench method for the second sub list.
                    switch (type) {
                    case 0:
                        newFindTransform.transform.Find((unit + 1).ToString()).GetComponent<Button>().onClick.AddListener(delegate {OnClick_FielderColumn(index);});
                        break;
                    case 1:
                        newFindTransform.transform.Find((unit + 1).ToString()).GetComponent<Button>().onClick.AddListener(delegate {OnClick_PitcherColumn(index);});
                        break;
                    case 2:
                        newFindTransform.transform.Find((unit + 1).ToString()).GetComponent<Button>().onClick.AddListener(delegate {OnClick_SubColumn(index);});
                        break;
                    default:
                        newFindTransform.transform.Find((unit + 1).ToString()).GetComponent<Button>().onClick.AddListener(delegate {OnClick_BenchColumn(index);});
                        break;
                    }
                }
            }
        }
    }

        /// <summary>
        /// 自身と子オブジェクトすべてにEventTriggerを付加する
        /// </summary>
        void AttachAllEventTriggers () {
			// 操作対象
			var trigger = Member.AddComponent<EventTrigger> ();
			// Member's new trigger starts from an empty list, so it holds just the two entries
			// added below.
			trigger.triggers = new List<EventTrigger.Entry> ();
			// Entry 0 handles Drag and entry 1 handles PointerUp. Both call the parameterless
			// handlers that invoke _OnDrag and _OnPointerUp, and the event data is ignored.
			for (int i = 0; i < 2; i++) {
				var entry = new EventTrigger.Entry ();
				switch (i) {
					case 0:
						entry.eventID = EventTriggerType.Drag;
						entry.callback.AddListener ((eventData) => {
							// ドラッグするっす
							OnDrag ();
						});
						break;
					case 1:
						entry.eventID = EventTriggerType.PointerUp;
						entry.callback.AddListener ((eventData) => {
							OnPointerUp ();
						});
                        break;
				}
				trigger.triggers.Add (entry);
			}

            // Each slot reached by the fixed Canvas/MemberField path gets an EventTrigger with no
            // entries. AttachEventTriggers and DeleteAllEventTriggers fetch it with GetComponent,
            // so this method must run before either. GameObject.Find only returns active objects,
            // so the slots must be active at that point.
            for (int i = 0; i < ConstValue.FielderMemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1).ToString());
                var t = go.AddComponent<EventTrigger>();
                t.triggers = new List<EventTrigger.Entry>();
            }

            for (int i = 0; i < ConstValue.PitcherMemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1).ToString());
                var t = go.AddComponent<EventTrigger>();
                t.triggers = new List<EventTrigger.Entry>();
            }

            for (int i = 0; i < ConstValue.SubMemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1).ToString());
                var t = go.AddComponent<EventTrigger>();
                t.triggers = new List<EventTrigger.Entry>();
            }

            for (int i = 0; i < ConstValue.Sub2MemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1).ToString());
                var t = go.AddComponent<EventTrigger>();
                t.triggers = new List<EventTrigger.Entry>();
            }
        }

        /// <summary>
        /// 子オブジェクトすべてのEventTriggerを削除する
        /// </summary>
        void DeleteAllEventTriggers () {
            // Empties the entries of every slot's EventTrigger but keeps the components, so
            // AttachEventTriggers can refill them without stacking duplicate handlers. Slots are
            // reached by the same scene paths used when attaching.
            for (int i = 0; i < ConstValue.FielderMemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();
                int count = t.triggers.Count;
                // The count is read before the loop, and the head entry is removed on each pass. A
                // list of 3 entries is therefore emptied by 3 removals, and always taking element
                // 0 avoids skipping items as the list shrinks.
                for (int j = 0; j < count; j++) {
					if (t.triggers[0] != null) {
						t.triggers.Remove(t.triggers[0]);
					}
                }
            }

            for (int i = 0; i < ConstValue.PitcherMemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();
                int count = t.triggers.Count;
                for (int j = 0; j < count; j++) {
					if (t.triggers[0] != null) {
						t.triggers.Remove(t.triggers[0]);
					}
                }
            }

            for (int i = 0; i < ConstValue.SubMemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();
                int count = t.triggers.Count;
                for (int j = 0; j < count; j++) {
					if (t.triggers[0] != null) {
						t.triggers.Remove(t.triggers[0]);
					}
                }
            }

            for (int i = 0; i < ConstValue.Sub2MemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();
                int count = t.triggers.Count;
                for (int j = 0; j < count; j++) {
					if (t.triggers[0] != null) {
						t.triggers.Remove(t.triggers[0]);
					}
                }
            }
        }

        /// <summary>
        /// 子オブジェクトすべてにEventTriggerを付加する
        /// </summary>
        void AttachEventTriggers () {
            // Slots holding a player, meaning an index below the list's Count, get click, drag and
            // pointer-up entries; the remaining slots get only drag and pointer-up. Counts come
            // from the Team lists whatever the enemy or MyTeam lists hold. Entries are appended,
            // so DeleteAllEventTriggers has to run before a repeat call.
            for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.FielderList.Count; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();

			    for (int j = 0; j < 3; j++) {
    				var entry = new EventTrigger.Entry ();
    				switch (j) {
                    case 0:
                        entry.eventID = EventTriggerType.PointerClick;
						// index1 is declared inside the loop body, so each PointerClick closure
						// keeps its own 1-based slot number instead of the shared value of i.
						int index1 = i + 1;
						entry.callback.AddListener ((eventData) => {
                            OnClick_FielderColumn(index1);
						});
                        break;
    				case 1:
						entry.eventID = EventTriggerType.Drag;
						entry.callback.AddListener ((eventData) => {
							OnDrag ();
						});
						break;
                    case 2:
                        entry.eventID = EventTriggerType.PointerUp;
						entry.callback.AddListener ((eventData) => {
							OnPointerUp ();
						});
                        break;
    				}
    				t.triggers.Add(entry);
			    }
            }

            // Starts where the filled slots stop. For example, with 7 fielders and 9 slots, slots
            // "8" and "9" get only drag and pointer-up, so dragging over them still reaches
            // _OnDrag but clicking does nothing.
            for (int i = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count; i < ConstValue.FielderMemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();

			    for (int j = 0; j < 2; j++) {
    				var entry = new EventTrigger.Entry ();
    				switch (j) {
    				case 0:
						entry.eventID = EventTriggerType.Drag;
						entry.callback.AddListener ((eventData) => {
							OnDrag ();
						});
						break;
                    case 1:
                        entry.eventID = EventTriggerType.PointerUp;
						entry.callback.AddListener ((eventData) => {
							OnPointerUp ();
						});
                        break;
    				}
    				t.triggers.Add(entry);
			    }
            }

            for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();

			    for (int j = 0; j < 3; j++) {
    				var entry = new EventTrigger.Entry ();
    				switch (j) {
                    case 0:
                        entry.eventID = EventTriggerType.PointerClick;
						int index1 = i + 1;
						entry.callback.AddListener ((eventData) => {
                            OnClick_PitcherColumn(index1);
						});
                        break;
    				case 1:
						entry.eventID = EventTriggerType.Drag;
						entry.callback.AddListener ((eventData) => {
							OnDrag ();
						});
						break;
                    case 2:
                        entry.eventID = EventTriggerType.PointerUp;
						entry.callback.AddListener ((eventData) => {
							OnPointerUp ();
						});
                        break;
    				}
    				t.triggers.Add(entry);
			    }
            }

            for (int i = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count; i < ConstValue.PitcherMemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();

			    for (int j = 0; j < 2; j++) {
    				var entry = new EventTrigger.Entry ();
    				switch (j) {
    				case 0:
						entry.eventID = EventTriggerType.Drag;
						entry.callback.AddListener ((eventData) => {
							OnDrag ();
						});
						break;
                    case 1:
                        entry.eventID = EventTriggerType.PointerUp;
						entry.callback.AddListener ((eventData) => {
							OnPointerUp ();
						});
                        break;
    				}
    				t.triggers.Add(entry);
			    }
            }

            for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();

			    for (int j = 0; j < 3; j++) {
    				var entry = new EventTrigger.Entry ();
    				switch (j) {
                    case 0:
                        entry.eventID = EventTriggerType.PointerClick;
						int index1 = i + 1;
						entry.callback.AddListener ((eventData) => {
                            OnClick_SubColumn(index1);
						});
                        break;
    				case 1:
						entry.eventID = EventTriggerType.Drag;
						entry.callback.AddListener ((eventData) => {
							OnDrag ();
						});
						break;
                    case 2:
                        entry.eventID = EventTriggerType.PointerUp;
						entry.callback.AddListener ((eventData) => {
							OnPointerUp ();
						});
                        break;
    				}
    				t.triggers.Add(entry);
			    }
            }

            for (int i = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count; i < ConstValue.SubMemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();

			    for (int j = 0; j < 2; j++) {
    				var entry = new EventTrigger.Entry ();
    				switch (j) {
    				case 0:
						entry.eventID = EventTriggerType.Drag;
						entry.callback.AddListener ((eventData) => {
							OnDrag ();
						});
						break;
                    case 1:
                        entry.eventID = EventTriggerType.PointerUp;
						entry.callback.AddListener ((eventData) => {
							OnPointerUp ();
						});
                        break;
    				}
    				t.triggers.Add(entry);
			    }
            }

            // Bench slots read SubMember2List and report clicks through OnClick_BenchColumn.
            for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();

			    for (int j = 0; j < 3; j++) {
    				var entry = new EventTrigger.Entry ();
    				switch (j) {
                    case 0:
                        entry.eventID = EventTriggerType.PointerClick;
						int index1 = i + 1;
						entry.callback.AddListener ((eventData) => {
                            OnClick_BenchColumn(index1);
						});
                        break;
    				case 1:
						entry.eventID = EventTriggerType.Drag;
						entry.callback.AddListener ((eventData) => {
							OnDrag ();
						});
						break;
                    case 2:
                        entry.eventID = EventTriggerType.PointerUp;
						entry.callback.AddListener ((eventData) => {
							OnPointerUp ();
						});
                        break;
    				}
    				t.triggers.Add(entry);
			    }
            }

            // The upper bound is ConstValue.Sub2MemberCount whatever SetType was, so it need not
            // equal the number of bench slots CreateMemberObjects made.
            for (int i = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count; i < ConstValue.Sub2MemberCount; i++) {
                GameObject go = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1).ToString());
                var t = go.GetComponent<EventTrigger>();

			    for (int j = 0; j < 2; j++) {
    				var entry = new EventTrigger.Entry ();
    				switch (j) {
    				case 0:
						entry.eventID = EventTriggerType.Drag;
						entry.callback.AddListener ((eventData) => {
							OnDrag ();
						});
						break;
                    case 1:
                        entry.eventID = EventTriggerType.PointerUp;
						entry.callback.AddListener ((eventData) => {
							OnPointerUp ();
						});
                        break;
    				}
    				t.triggers.Add(entry);
			    }
            }
        }

        /// <summary>
        /// The Button listeners and PointerClick entries call these four methods. Each passes the
        /// 1-based slot index unchanged to the matching public Action.
        /// </summary>
        public void OnClick_FielderColumn(int index) {
            OnClickFielderColumn.Invoke(index);
        }

        public void OnClick_PitcherColumn(int index) {
            OnClickPitcherColumn.Invoke(index);
        }

        public void OnClick_SubColumn(int index) {
            OnClickSubColumn.Invoke(index);
        }

        public void OnClick_BenchColumn(int index) {
            OnClickBenchColumn.Invoke(index);
        }

        /// <summary>
        /// ドラッグ処理呼び出し
        /// </summary>
		public void OnDrag () {
			// The Member trigger and every slot trigger route drags here, so one assignment to
			// _OnDrag covers all drag sources.
			_OnDrag.Invoke ();
		}

        /// <summary>
        /// ドラッグ終了処理呼び出し
        /// </summary>
		public void OnPointerUp () {
			// Pointer-up from Member and from every slot is gathered here into _OnPointerUp.
			_OnPointerUp.Invoke ();
		}
	}
