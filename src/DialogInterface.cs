/*
 * Three negative codes for positive, negative and neutral dialog outcomes.
 */
using UnityEngine;

public enum DialogInterface
{
	Positive  = -1,
	Negative  = -2,
	Neutral   = -3,
}
