/*
 * Declares two enums: one of activity states and one of preference entries.
 */
using UnityEngine;

public enum ActivityStatusCollection {
    Idle,
    Move,
    Push
}

public enum PlayerPrefsCollection {
    LevelList,
    LastCompletedLevel,
    SoundVolume,
    RateUs
}
