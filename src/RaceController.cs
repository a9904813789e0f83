/*
 * The race scene's controller. For now only the static state that the garage and the race scripts
 * read: the tutorial and restart flags, the two cars' drag controllers (0 player, 1 rival) and the
 * race camera.
 */
using UnityEngine;

public partial class RaceController : MonoBehaviour
{
	public static bool Tutorial = false;
	
	public static bool AfterRestart = false;
	
	public static CarDragControllerClass[] CarControllers;
	
	public static CarCameras CarCamerasComponent;
}
