// Working replacement of the GoKit tween library's members that the game calls: the enumerations it names.
// Update is the default update type (driven by Time.deltaTime); Linear is the default ease.
using UnityEngine;

public enum GoLoopType { RestartFromBeginning, PingPong }

public enum GoUpdateType { Update, TimeScaleIndependentUpdate }

public enum GoEaseType { Linear, QuintOut }
