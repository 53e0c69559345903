/*
 * Lists three button values, Mainmenu, Replay and Next_half, with no behaviour.
 */
using UnityEngine;

public enum btns {Mainmenu, Replay, Next_half}
