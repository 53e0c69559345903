/*
 * Defines three button values, Play, Back and Adsfree, with no behaviour.
 */
using UnityEngine;

public enum Btns {Play, Back,Adsfree}
