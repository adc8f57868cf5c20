/*
 * An empty RalvaVel component that declares no fields or methods.
 */
using UnityEngine;

namespace RalvaVel
{
	public class BilgiTablo : MonoBehaviour
	{
	}
}
