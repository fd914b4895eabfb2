/*
 * Web ratings manager with no overrides, so it uses every base behaviour.
 */
using UnityEngine;

public class AVRatingsManagerWeb : AVRatingsManager
{

}
