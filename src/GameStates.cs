public enum GameStates
{
	// MAIN_MENU comes first: a fresh state field holds it, and it is never the first state set, so
	// that first SetState always raises its event.
	MAIN_MENU,
	INTRO,
	CHARACTER_SELECT,
	SHOP,
	MISSION_INTRO,
	COP_SCENE,
	INVESTIGATION_SCENE,
	APPROACHING_CAR,
	LET_GO,
	FINED,
	ARRESTED,
	ROUND_COMPLETE,
	ROUND_FAILED,
	MISSION_FAILED,
	LEVEL_COMPLETE
}
