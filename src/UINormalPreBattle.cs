/*
 * Drives the pre-battle team screen: three cards on the left mirror the current team's ID list,
 * and a right container holds a card for every owned monster, filtered by element type and sorted
 * by a chosen stat. Clicking a card in either area adds or removes a team member, after which
 * refreshSelected reorders the team, redraws the left cards and re-picks the leader when needed.
 * OnStarted builds all of this and relies on OnOpened having already created the top bar. The
 * battle button checks and deducts a cost for campaign, PVP and tower teams before starting, while
 * dungeon and expedition teams start directly; OnClosed saves the team.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class UINormalPreBattle : BaseUINormalPreBattleView {
	/// <summary>
	/// Flips the sign of every card comparator; it starts false and OnStarted toggles it once, so
	/// the list first appears with higher values first.
	/// </summary>
	private bool _reverse;


	/// <summary>
	/// Snapshot of every owned monster taken once in OnStarted; _list holds the subset that passes
	/// the current type filter.
	/// </summary>
	private List<BeanMonster> _all;
	private List<BeanMonster> _list;
	/// <summary>
	/// Index 0, "all", matches every monster in onFilterChange; the other entries are compared
	/// against configMonster.monsterType, and each uppercased entry forms a text key such as
	/// MONSTER_MODIFIER_TYPE_FIRE.
	/// </summary>
	private List<string> TYPE_FILTER = new List<string>(){"all", "Fire", "Water", "Grass", "Electric", "Stone"};
	/// <summary>
	/// Each entry must match a case in onOrderChange; an entry with no case leaves the cards in
	/// their current order.
	/// </summary>
	private List<string> TYPE_ORDER = new List<string>(){"rank", "power", "lv", "atk", "hp"};

	/// <summary>
	/// Keeps the popup callbacks inert until OnStarted has set up both popups.
	/// </summary>
	private bool _ready;

	private ComMonsterTopBar _topbar;

	private BeanBattleTeam _currentTeam;

	/// <summary>
	/// While true, clicking a left card makes it the leader instead of removing it from the team.
	/// </summary>
	private bool _isLeaderMode;

	/// <summary>
	/// Last spirit ID drawn; updateSpirit redraws only when the team's spirit ID differs, and since
	/// this starts at 0 the first call redraws only for a nonzero ID.
	/// </summary>
	private int _currentSpiritID;

	/// <summary>
	/// The three left-column cards, where card i shows monsterIdList[i] and cards past the team
	/// size are hidden.
	/// </summary>
	private List<ComMonsterCard> _selected;

    /// <summary>
    /// Each container is first pushed off screen (left by 1000, right by 1200), then tweened back
    /// to its original x over 0.3s with 0.1s and 0.2s delays; the 0.5s callback delay covers the
    /// longest tween, 0.2 + 0.3.
    /// </summary>
    protected override void OnAppearEffect(Action effectEndCallBack)
    {
        _topbar.show(0.3f);
        // Offsetting before the tween makes the tween's target, current x plus 1000, equal the
        // container's original x.
        this.mLeftContainer.transform.localPosition = new Vector3(this.mLeftContainer.transform.localPosition.x - 1000, this.mLeftContainer.transform.localPosition.y, this.mLeftContainer.transform.localPosition.z);
        this.mLeftContainer.transform.DOLocalMoveX(this.mLeftContainer.transform.localPosition.x + 1000, 0.3f).SetDelay(0.1f);

        this.mRightContainer.transform.localPosition = new Vector3(this.mRightContainer.transform.localPosition.x + 1200, this.mRightContainer.transform.localPosition.y, this.mRightContainer.transform.localPosition.z);
        this.mRightContainer.transform.DOLocalMoveX(this.mRightContainer.transform.localPosition.x - 1200, 0.3f).SetDelay(0.2f);
        
        ViewMgr.Get<UIMonsterBg>().show("monsterList_bg",0.3f);

        if (effectEndCallBack != null)
        {
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        }
    }
    /// <summary>
    /// Reverses the entry animation by sliding each container out by the same distance; the 0.5s
    /// callback again covers the 0.2s delay plus the 0.3s tween.
    /// </summary>
    protected override void OnDisappearEffect(Action effectEndCallBack)
    {
        _topbar.hide(0.3f);
        this.mLeftContainer.transform.DOLocalMoveX(this.mLeftContainer.transform.localPosition.x - 1000, 0.3f).SetDelay(0.2f);
        this.mRightContainer.transform.DOLocalMoveX(this.mRightContainer.transform.localPosition.x + 1200, 0.3f).SetDelay(0.1f);
        
        if (effectEndCallBack != null)
        {
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        }
    }


    protected override void OnCreated() {
        base.OnCreated();
    }
    protected override void OnOpened() {
		base.OnOpened();
		// The top bar exists only from here on, so OnStarted and both effect methods depend on
		// OnOpened running first.
		_topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(this.transform, null);
		EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
    }

    protected override void OnClosed() {
        // Saves the team of the type held in battleStatus.currentTeam, the same object OnStarted
        // stores in _currentTeam.
        GameUser.inst.modelMonster.saveTeam(GameData.getInst().battleStatus.currentTeam.teamType);
    }

    protected override void OnButtonClick(GameObject go) {
		if(go == _topbar.backBtn.gameObject) {
			// This view closes first, then the screen matching the team type is reopened; a
			// TEAM_TYPE_TEAM team opens nothing.
			ViewMgr.Close<UINormalPreBattle>(null, true);
			switch(_currentTeam.teamType) {
			case GameData.TEAM_TYPE_CAMPAIGN:
                // A campaign team with flagForShowAllMonster returns to the monster list;
                // otherwise the background is hidden and the world map resumes if it is open.
                if (GameData.getInst().battleStatus.flagForShowAllMonster)
                {
                    UINormalMonsterList.isVisitMode = false;
                    ViewMgr.Open<UINormalMonsterList>(null, true);
                }
                else
                {
                    ViewMgr.Get<UIMonsterBg>().hide(0.3f);
                    if (ViewMgr.Exist<UINormalWorldMap>())
                    {
                        ViewMgr.Get<UINormalWorldMap>().resume(true);
                    }
                }
				break;
			case GameData.TEAM_TYPE_PVP:
				ViewMgr.Open<UINormalPVP>(null, true);
				break;
			case GameData.TEAM_TYPE_DUNGEON:
				ViewMgr.Open<UINormalDungeon>(null, true);
				break;
			case GameData.TEAM_TYPE_TEAM:
				break;
            case GameData.TEAM_TYPE_TOWER:
                ViewMgr.Open<UINormalTower>(null, true);
                break;
			}

		} else if(go == mOrderBtn.gameObject) {
			reverse();
		} else if(go == mBattleBtn.gameObject) {
			GameBattleStatus _battleStatus = GameData.getInst().battleStatus;
			switch(_currentTeam.teamType) {
			case GameData.TEAM_TYPE_CAMPAIGN:
				// Mission costs are checked before being subtracted, so an unaffordable campaign
				// shows the ticket message and deducts nothing.
				List<PropertyItemBean> costs = GameData.getInst().battleStatus.missionBean.costs;
				if(GameUser.inst.property.isEnough(costs)) {
					GameUser.inst.property.sub(costs, ItemPurpose.PVE);
					BattleHelper.startPVEBattle(_battleStatus.mapId, _battleStatus.missionId, GameBattleStatus.getCampaignDifficult());
				} else {
					UIInfoPanel.show(LangManager.inst.getText("NO_TICKET_TITLE"), LangManager.inst.getText("NO_TICKET_DESC"), LangManager.inst.getText("BTN_OK"));
				}
				break;
             case GameData.TEAM_TYPE_PVP:
				// PVP spends one unit of item 6 per battle, which matches the "1" OnStarted puts
				// in mNumberTxt.
				if(GameUser.inst.property.getCount(6)> 0) {
					GameUser.inst.property.sub(6, 1, ItemPurpose.PVP);
					BattleHelper.startPVPBattle();
				} else {
					UIInfoPanel.show(LangManager.inst.getText("NO_TICKET_TITLE"), LangManager.inst.getText("NO_TICKET_DESC"), LangManager.inst.getText("BTN_OK"));
				}
				break;
			case GameData.TEAM_TYPE_DUNGEON:
				// Dungeon and expedition battles start without any cost check here.
				BattleHelper.startDungeonBattle(_battleStatus.dungeonBean.dungeonId, _battleStatus.dungeonBean.level);
				break;
			case GameData.TEAM_TYPE_TEAM:
				BattleHelper.startExpeditionBattle(_battleStatus.expeditionLevel);
				break;
            case GameData.TEAM_TYPE_TOWER:
                // Tower cost comes from the tower level config and follows the same
                // check-then-subtract pattern as the campaign.
                if(GameUser.inst.property.isEnough(_battleStatus.towerLevelConfig.cost)) {
                    GameUser.inst.property.sub(_battleStatus.towerLevelConfig.cost, ItemPurpose.PVE);
                    BattleHelper.startTowerBattle(_battleStatus.towerId, _battleStatus.towerLevel, _battleStatus.isTowerRepeat);
                }else {
                    UIInfoPanel.show(LangManager.inst.getText("NO_TICKET_TITLE"), LangManager.inst.getText("NO_TICKET_DESC"), LangManager.inst.getText("BTN_OK"));
                }
                break;
			}

		} else if(go == mSpiritBtn.gameObject) {
			UINormalSpirit view = ViewMgr.Open<UINormalSpirit>(null, true);
			// The spirit view is given this team type so it edits the same team that updateSpirit
			// later reads.
			view.setTeam(_currentTeam.teamType);
			
		} else if(go == mLeaderBtn.gameObject) {
			enterLeaderMode();
		}
    }

	/// <summary>
	/// Blocks each of the three left containers with leaveLeaderMode as the block callback, and
	/// sets the flag so the next left-card click goes to onLeaderChange.
	/// </summary>
	private void enterLeaderMode() {
		ViewMgr.showBlock(mMonsterContainer1.transform, leaveLeaderMode);
		ViewMgr.showBlock(mMonsterContainer2.transform, leaveLeaderMode);
		ViewMgr.showBlock(mMonsterContainer3.transform, leaveLeaderMode);
		_isLeaderMode = true;
	}

	private void leaveLeaderMode() {
		ViewMgr.hideBlock();
		_isLeaderMode = false;
	}

	/// <summary>
	/// Writes the new leader through team.leaderId, then lights leaderIcon only on visible cards
	/// whose bean matches; Mathf.Min keeps the loop within both the card count and the team size.
	/// </summary>
	private void onLeaderChange(BeanMonster monster) {
		_currentTeam.team.leaderId = monster.id;
		int count = Mathf.Min(_selected.Count, _currentTeam.monsterIdList.Count);
		for(int i=0; i<count; i++) {
			if(_selected[i].bean.id == _currentTeam.leaderId) {
				_selected[i].leaderIcon.gameObject.SetActive(true);
			} else {
				_selected[i].leaderIcon.gameObject.SetActive(false);
			}
		}

		// Every leader pick ends leader mode, so choosing a leader takes one click per press of
		// the leader button.
		leaveLeaderMode();
	}

	private void refreshSelected() {
		// Sorts the ID list in place with sortMonster, so higher frontAdjust monsters take the
		// first slots; this order is what card i then displays.
		_currentTeam.monsterIdList.Sort(sortMonster);
		bool isInTeam = false;
		ModelMonster mm = GameUser.inst.modelMonster;
		for(int i=0, j=_selected.Count; i<j; i++) {
			if(i < _currentTeam.monsterIdList.Count) {
				_selected[i].gameObject.SetActive(true);
				_selected[i].setBeanMonster(mm.getMonster(_currentTeam.monsterIdList[i]), onSelectedClick);
				// Tracks whether the stored leader is still on the team, which after a removal it
				// may not be.
				if(_currentTeam.monsterIdList[i] == _currentTeam.leaderId) {
					isInTeam = true;
					_selected[i].leaderIcon.gameObject.SetActive(true);
				} else {
					_selected[i].GetComponent<ComMonsterCard>().leaderIcon.gameObject.SetActive(false);
				}
			} else {
				_selected[i].gameObject.SetActive(false);
			}
		}
		// When the leader has left the team the first card becomes leader, and an empty team
		// stores -1 as its leader.
		if(!isInTeam) {
			if(_currentTeam.monsterIdList.Count > 0)
				onLeaderChange(_selected[0].bean);
			else
				_currentTeam.team.leaderId = -1;
		}
		
		// The leader button needs at least one member and the battle button needs at least three,
		// since Count > 2; with an empty team the battle button keeps its previous state.
		if(_currentTeam.monsterIdList.Count > 0) {
			ViewMgr.setButtonEnabled(mLeaderBtn, true);
			if(_currentTeam.monsterIdList.Count > 2) {
				ViewMgr.setButtonEnabled(mBattleBtn, true);
			} else {
				ViewMgr.setButtonEnabled(mBattleBtn, false);
			}
		} else {
			ViewMgr.setButtonEnabled(mLeaderBtn, false);
		}
	}

	/// <summary>
	/// In leader mode the click picks the leader; otherwise the monster is removed and the matching
	/// right-list card, found by bean reference, is unmarked.
	/// </summary>
	private void onSelectedClick(ComMonsterCard monster) {
		if(_isLeaderMode) {
			onLeaderChange(monster.bean);
		} else {
			_currentTeam.team.removeMonster(monster.bean.id);
			refreshSelected();
			for(int i=0, j=mContainer.childCount; i<j; i++) {
				ComMonsterCard card1 = mContainer.GetChild(i).gameObject.GetComponent<ComMonsterCard>();
				if(card1.bean == monster.bean) {
					card1.isSelected = false;
					break;
				}
			}
		}
	}

	/// <summary>
	/// A monster already on the team is removed instead, through the same path as a left-card
	/// click.
	/// </summary>
	private void onMonsterClick(ComMonsterCard item) {
		BeanMonster bean = item.bean;
		if(_currentTeam.monsterIdList.IndexOf(bean.id) >= 0) {
			onSelectedClick(item);
			return;
		}
		// A monster is rejected when another of the same typeId is already on the team, or when
		// the team is full.
		if(_currentTeam.monsterTypeIdList.IndexOf(bean.typeId)>=0) {
			return;
		}
		if(_currentTeam.team.isFull()) {
			return;
		}
		_currentTeam.team.addMonster(bean.id);
		item.isSelected = true;
		refreshSelected();
	}

    protected override void OnStarted()
    {
    	// Clears any leader-mode block and flag left over from a previous session of this view.
    	leaveLeaderMode();
		ComTutorialName.setName(mBattleBtn.gameObject, "_prebattle_battle_", true);
		_selected = new List<ComMonsterCard>();
		_topbar.titleTxt.text = LangManager.inst.getText("UI_NORMAL_PREBATTLE_TITLE");
		_all = new List<BeanMonster>();
		foreach(BeanMonster monster in GameUser.inst.modelMonster.allMap.Values) {
			_all.Add(monster);
		}
		_currentTeam = GameData.getInst().battleStatus.currentTeam;
		switch(_currentTeam.teamType) {
		case GameData.TEAM_TYPE_CAMPAIGN:
			// The campaign cost shown is the count of the energy cost. If no such entry exists,
			// mNumberTxt keeps its previous text.
			foreach(PropertyItemBean bean in GameData.getInst().battleStatus.missionBean.costs) {
				if(bean.id == (int)ItemID.ENERGY) {
					mNumberTxt.text = bean.count.ToString();
					break;
				}
			}
			break;
		case GameData.TEAM_TYPE_PVP:
			// Every non-campaign team shows a cost of 1.
			mNumberTxt.text = "1";
			break;
		case GameData.TEAM_TYPE_DUNGEON:
			mNumberTxt.text = "1";
			break;
		case GameData.TEAM_TYPE_TEAM:
			mNumberTxt.text = "1";
			break;
        case GameData.TEAM_TYPE_TOWER:
            mNumberTxt.text = "1";
            break;
		}
		IconMgr.setIconInImage(mCostIconImg, IconMgr.getKeyIconByTeamType(_currentTeam.teamType));
		mLabelTxt.text = LangManager.inst.getText("PRE_BATTLE_BATTLE_BTN");
		ModelMonster mm = GameUser.inst.modelMonster;
		// The left cards are first filled from the campaign team, but refreshSelected below
		// redraws them from _currentTeam.
		BeanBattleTeam campaignTeam = GameUser.inst.modelMonster.getTeam(GameData.TEAM_TYPE_CAMPAIGN);
		if(GameData.getInst().battleStatus.flagForShowAllMonster)
        {
            mBattleBtn.gameObject.SetActive(false);
        }
		// Exactly three cards are made, one per container named monsterContainer1 to
		// monsterContainer3.
		for(int i=0; i<3; i++) {
			ComMonsterCard card = ViewMgr.addComponentToContainer<ComMonsterCard>(base.transform.Find("contents/leftContainer/monsterContainer"+(i+1)), null);
			if(i < campaignTeam.monsterIdList.Count) {
				BeanMonster bean = mm.getMonster(campaignTeam.monsterIdList[i]);
				card.setBeanMonster(bean, onSelectedClick);
			} else {
				card.setBeanMonster(null, null);
                card.gameObject.SetActive(false);
			}
			_selected.Add(card);
		}

		mMonsterLabel.text = LangManager.inst.getText("NORMAL_MONSTER_LIST_LABEL");
		mSelectedTxt.text = LangManager.inst.getText("NORMAL_MONSTER_SELECTED_LABEL");

		ModelMonster modelMonster = GameUser.inst.modelMonster;
		
		List<PopupListData> list = new List<PopupListData>();
		for(int i=0; i<TYPE_FILTER.Count; i++) {
			PopupListData pld = new PopupListData();
			pld.index = i;
			pld.label = LangManager.inst.getText("MONSTER_MODIFIER_TYPE_" + TYPE_FILTER[i].ToUpper());
			pld.data = TYPE_FILTER[i];
			list.Add(pld);
		}
		
		// A filter change rebuilds the cards in _all order and then re-sorts them, because new
		// cards are not created in sorted order.
		mTypeFilter.setData(list, (PopupListData obj)=> {
			if(_ready) {
				onFilterChange();
				onOrderChange();
			}
		}, 0);
		
		List<PopupListData> orders = new List<PopupListData>();
		for(int i=0; i<TYPE_ORDER.Count; i++) {
			PopupListData pld = new PopupListData();
			pld.index = i;
			pld.label = LangManager.inst.getText("MONSTER_ORDER_TYPE_" + TYPE_ORDER[i].ToUpper());
			pld.data = TYPE_ORDER[i];
			orders.Add(pld);
		}
		mOrderList.setData(orders, (PopupListData obj) => {
			if(_ready) {
				onOrderChange();
			}
		}, 0);
		// Set only after both setData calls, so the popups' callbacks can run their handlers from
		// now on.
		_ready = true;
		
		// The order matters: the team is sorted and drawn, the right list is built, then reverse
		// turns _reverse from false to true and sorts, so the list opens by rank with higher
		// values first.
		refreshSelected();
		onFilterChange();

		reverse();

		updateSpirit();
	}

	private void onFilterChange() {
		for(int k=0; k<mContainer.childCount; k++) {
			Destroy(mContainer.GetChild(k).gameObject);
		}
		// The filter value is read from the popup at call time; "all" keeps every monster.
		_list = _all.FindAll(obj => {
			string type = (string)mTypeFilter.currentData.data;
			return type == TYPE_FILTER[0] || type == obj.configMonster.monsterType;
		});
		for(int i=0; i<_list.Count; i++) {
			ComMonsterCard card = ViewMgr.addComponentToContainer<ComMonsterCard>(mContainer, null);
			card.setBeanMonster(_list[i], onMonsterClick);
			// A card is marked selected when its monster's ID is on the current team.
			if(_currentTeam.monsterIdList.IndexOf(_list[i].id) != -1) {
				card.isSelected = true;
			} else {
				card.isSelected = false;
			}
		}
	}

	/// <summary>
	/// Every card is detached and then re-parented in sorted order; SetParent appends each as the
	/// last sibling, so sibling order becomes the sorted order.
	/// </summary>
	private void onOrderChange() {
		List<ComMonsterCard> cards = new List<ComMonsterCard>();
		for(int i=0; i<mContainer.childCount; i++) {
			Transform child = mContainer.GetChild(i);
			cards.Add(child.gameObject.GetComponent<ComMonsterCard>());
		}
		for(int i=0, j=cards.Count; i<j; i++) {
			cards[i].gameObject.transform.SetParent(null, false);
		}
		switch((string)mOrderList.currentData.data) {
		case "rank":
			cards.Sort(sortByRank);
			break;
		case "lv":
			cards.Sort(sortByLv);
			break;
		case "power":
			cards.Sort(sortByPower);
			break;
		case "atk":
			cards.Sort(sortByAtk);
			break;
		case "hp":
			cards.Sort(sortByHp);
			break;
		}
		for(int i=0, j=cards.Count; i<j; i++) {
			cards[i].gameObject.transform.SetParent(mContainer, false);
		}

	}

	/// <summary>
	/// Compares star, then powerLevel, level, attack and hp, each ascending before the _reverse
	/// flip; for example stars 5 and 4 give t = 1, and with _reverse true this returns -1, so the
	/// 5-star card comes first.
	/// </summary>
	private int sortByRank(ComMonsterCard item1, ComMonsterCard item2) {
		int t;
		BeanMonster bean1 = item1.bean;
		BeanMonster bean2 = item2.bean;
		if(bean1.star > bean2.star) {
			t = 1;
		} else if(bean1.star < bean2.star) {
			t = -1;
		} else {
			if(bean1.powerLevel > bean2.powerLevel) {
				t = 1;
			} else if(bean1.powerLevel < bean2.powerLevel) {
				t = -1;
			} else {
				if(bean1.level > bean2.level) {
					t = 1;
				} else if(bean1.level < bean2.level) {
					t = -1;
				} else {
					if(bean1.attack > bean2.attack) {
						t = 1;
					} else if(bean1.attack < bean2.attack) {
						t = -1;
					} else {
						if(bean1.hp > bean2.hp) {
							t = 1;
						} else if(bean1.hp < bean2.hp) {
							t = -1;
						} else {
							t = 0;
						}
					}
				}
			}
		}
		return _reverse?-t:t;
	}
	
	/// <summary>
	/// Same scheme with the keys in order level, star, powerLevel, attack, hp.
	/// </summary>
	private int sortByLv(ComMonsterCard item1, ComMonsterCard item2) {
		int t;
		BeanMonster bean1 = item1.bean;
		BeanMonster bean2 = item2.bean;
		if(bean1.level > bean2.level) {
			t = 1;
		} else if(bean1.level < bean2.level) {
			t = -1;
		} else {
			if(bean1.star > bean2.star) {
				t = 1;
			} else if(bean1.star < bean2.star) {
				t = -1;
			} else {
				if(bean1.powerLevel > bean2.powerLevel) {
					t = 1;
				} else if(bean1.powerLevel < bean2.powerLevel) {
					t = -1;
				} else {
					if(bean1.attack > bean2.attack) {
						t = 1;
					} else if(bean1.attack < bean2.attack) {
						t = -1;
					} else {
						if(bean1.hp > bean2.hp) {
							t = 1;
						} else if(bean1.hp < bean2.hp) {
							t = -1;
						} else {
							t = 0;
						}
					}
				}
			}
		}
		return _reverse?-t:t;
	}
	
	/// <summary>
	/// Same scheme with the keys in order powerLevel, star, level, attack, hp.
	/// </summary>
	private int sortByPower(ComMonsterCard item1, ComMonsterCard item2) {
		int t;
		BeanMonster bean1 = item1.bean;
		BeanMonster bean2 = item2.bean;
		if(bean1.powerLevel > bean2.powerLevel) {
			t = 1;
		} else if(bean1.powerLevel < bean2.powerLevel) {
			t = -1;
		} else {
			if(bean1.star > bean2.star) {
				t = 1;
			} else if(bean1.star < bean2.star) {
				t = -1;
			} else {
				if(bean1.level > bean2.level) {
					t = 1;
				} else if(bean1.level < bean2.level) {
					t = -1;
				} else {
					if(bean1.attack > bean2.attack) {
						t = 1;
					} else if(bean1.attack < bean2.attack) {
						t = -1;
					} else {
						if(bean1.hp > bean2.hp) {
							t = 1;
						} else if(bean1.hp < bean2.hp) {
							t = -1;
						} else {
							t = 0;
						}
					}
				}
			}
		}
		return _reverse?-t:t;
	}
	
	/// <summary>
	/// Same scheme with the keys in order attack, star, level, powerLevel, hp.
	/// </summary>
	private int sortByAtk(ComMonsterCard item1, ComMonsterCard item2) {
		int t;
		BeanMonster bean1 = item1.bean;
		BeanMonster bean2 = item2.bean;
		if(bean1.attack > bean2.attack) {
			t = 1;
		} else if(bean1.attack < bean2.attack) {
			t = -1;
		} else {
			if(bean1.star > bean2.star) {
				t = 1;
			} else if(bean1.star < bean2.star) {
				t = -1;
			} else {
				if(bean1.level > bean2.level) {
					t = 1;
				} else if(bean1.level < bean2.level) {
					t = -1;
				} else {
					if(bean1.powerLevel > bean2.powerLevel) {
						t = 1;
					} else if(bean1.powerLevel < bean2.powerLevel) {
						t = -1;
					} else {
						if(bean1.hp > bean2.hp) {
							t = 1;
						} else if(bean1.hp < bean2.hp) {
							t = -1;
						} else {
							t = 0;
						}
					}
				}
			}
		}
		return _reverse?-t:t;
	}
	
	/// <summary>
	/// Same scheme with the keys in order hp, star, level, powerLevel, attack.
	/// </summary>
	private int sortByHp(ComMonsterCard item1, ComMonsterCard item2) {
		int t;
		BeanMonster bean1 = item1.bean;
		BeanMonster bean2 = item2.bean;
		if(bean1.hp > bean2.hp) {
			t = 1;
		} else if(bean1.hp < bean2.hp) {
			t = -1;
		} else {
			if(bean1.star > bean2.star) {
				t = 1;
			} else if(bean1.star < bean2.star) {
				t = -1;
			} else {
				if(bean1.level > bean2.level) {
					t = 1;
				} else if(bean1.level < bean2.level) {
					t = -1;
				} else {
					if(bean1.powerLevel > bean2.powerLevel) {
						t = 1;
					} else if(bean1.powerLevel < bean2.powerLevel) {
						t = -1;
					} else {
						if(bean1.attack > bean2.attack) {
							t = 1;
						} else if(bean1.attack < bean2.attack) {
							t = -1;
						} else {
							t = 0;
						}
					}
				}
			}
		}
		return _reverse?-t:t;
	}

	/// <summary>
	/// Toggles the direction, turns the arrow image to 0 degrees when _reverse is true and 180 when
	/// false, then re-sorts the current cards.
	/// </summary>
	private void reverse() {
		_reverse = !_reverse;
		if(_reverse) {
			mOrderBtn.transform.Find("Image").transform.localRotation = Quaternion.Euler(0, 0, 0);
		} else {
			mOrderBtn.transform.Find("Image").transform.localRotation = Quaternion.Euler(0, 0, 180);
		}
		onOrderChange();
	}

	/// <summary>
	/// Orders team IDs by configMonster.frontAdjust from high to low, so 2 against 1 returns -1;
	/// ties fall back to each ID's position in the team list.
	/// </summary>
	private int sortMonster(int id1, int id2) {
		BeanMonster bean1 = GameUser.inst.modelMonster.getMonster(id1);
		BeanMonster bean2 = GameUser.inst.modelMonster.getMonster(id2);
		
		if(bean1.configMonster.frontAdjust > bean2.configMonster.frontAdjust) {
			return -1;
		} else if(bean1.configMonster.frontAdjust < bean2.configMonster.frontAdjust) {
			return 1;
		} else {
			int i1 = _currentTeam.monsterIdList.IndexOf(bean1.id);
			int i2 = _currentTeam.monsterIdList.IndexOf(bean2.id);
			
			if(i1 < i2) {
				return -1;
			} else if(i1 > i2) {
				return 1;
			} else {
				return 0;
			}
		}
	}

	/// <summary>
	/// Reads the team's spirit through modelMonster.getTeam rather than _currentTeam; a spirit with
	/// no bean shows the add image, otherwise its icon is drawn.
	/// </summary>
	public void updateSpirit() {
		if(_currentSpiritID != GameUser.inst.modelMonster.getTeam(_currentTeam.teamType).spiritId) {
			_currentSpiritID = GameUser.inst.modelMonster.getTeam(_currentTeam.teamType).spiritId;
			if(GameUser.inst.modelSpirit.getBeanSpirit(_currentSpiritID) == null) {
				mAddSpiritImg.gameObject.SetActive(true);
				mSpiritIcon.gameObject.SetActive(false);
			}else {
				mAddSpiritImg.gameObject.SetActive(false);
				mSpiritIcon.gameObject.SetActive(true);
				IconMgr.setIconInImage(mSpiritIcon, _currentSpiritID, true);
			}
		}
	}

    void Update()
    {
    }
}
