/*
 * Inherits the displacement keyword switching of Displace unchanged and adds no members of its
 * own.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(WaterBase))]
public class GerstnerDisplace : Displace {

}
