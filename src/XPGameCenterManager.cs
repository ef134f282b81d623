/*
 * Declares a component deriving from Prime31's MonoBehaviourGUI, with no members of its own.
 */
using UnityEngine;
using Prime31;

public class XPGameCenterManager : MonoBehaviourGUI
{
}
