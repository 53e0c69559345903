/*
 * Declares three enums, and the player and opponent ones have identical members.
 */
using UnityEngine;

public enum click_state {p_up, p_down, op_up, op_down}

public enum click_state_oppont {Default, up, down, up_d, down_d}

public enum click_state_player {Default, up, down, up_d, down_d}
