/*
 * Lists four plain enum values: time, Difficulty, Music and Sound.
 */
using UnityEngine;

public enum btns_name {time, Difficulty, Music, Sound}
