/*
 * Serializable enums shared by the game's scripts: character movement states, how movement carries
 * over into a jump, two matching sets of NPC behaviour modes, and the steps of the lose-menu
 * sequence.
 */
using System;

//CHARACTER STATES
[Serializable]
public enum CharacterState {
	Idle = 0,
	Walking = 1,
	Trotting = 2,
	Running = 3,
	Jumping = 4,
}

[Serializable]
public enum MovementTransferOnJump {
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}

[Serializable]
public enum NPC {
	Idle = 0,
	FreeRoam = 1,
	Chasing = 2,
	RunningAway = 3,
}

[Serializable]
public enum NpcMode {
	Idle = 0,
	FreeRoam = 1,
	Chasing = 2,
	RunningAway = 3,
}

[Serializable]
public enum loseMenuState {
	SceneLoaded = 0,
	EnemyAppear = 1,
	EnemyDisappear = 2,
	StaticGoRed = 3,
	StaticFadeAway = 4,
	WaitingForInput = 5,
}
