/*
 * Declares only enums, with no behavior. None gives explicit values, so each member takes its
 * position from zero. Reordering members shifts the numbers held in serialized fields.
 */
using UnityEngine;

public enum ControlState {
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
}

public enum Arrow_ {
	next_player,
	back_player,
	next_oplayer,
	back_oplayer
}

public enum _setting {
	Times,
	Mode,
	Speaker
}

public enum atn_playermation {
	ddefault,
	player_in,
	player_out,
}

public enum atn_oplayermation {
	oddefault,
	oplayer_in,
	oplayer_out,
}

public enum statuss {
	Resume,
	Pause,
	Mainmenu,
	Next,
	Replay,
	Next_half
}

public enum Status {
	Play_quick_match,
	Play_tounament,
	Quick_Match,
	Tournament,
	Back,
	New_tounament,
	MoreGames,
	Rating,
	Setting,
	Helps
}


public enum ConstraintAxis {
	X,
	Y,
	Z,
}

public enum Key {
	next,
	back,
}
