// Stand-in for the effect pack's demo script, which is not here: a script with nothing of its
// own; only its enabled flag is used.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
}
