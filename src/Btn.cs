/*
 * Names nine menu button values, from Play through rateus.
 */
using UnityEngine;

public enum Btn {Play, Tournament, Setting, Credit, MoreApps, Helps, MoreGames, AdsFree, rateus}
