/*
 * Holds no code; adding it makes Unity add Set3DSounds, which in turn brings SoundPlayerSimple.
 */
using UnityEngine;

[RequireComponent(typeof(Set3DSounds))]
public class PlayEnvironmentSound : MonoBehaviour
{



}
