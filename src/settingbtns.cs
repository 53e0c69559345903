/*
 * Holds a two-value enum, back and next, used for button choices.
 */
using UnityEngine;

public enum settingbtns {back, next}
