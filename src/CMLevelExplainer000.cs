/*
 * Base for explainers, keeping a camera controller and its original target.
 */
using UnityEngine;


public class CMLevelExplainer000 : MonoBehaviour
{
	protected CMCameraController OriginalCMCC;
	protected Transform OriginalCamScripTarget;
}
