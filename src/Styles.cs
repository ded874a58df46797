/*
 * Defines the wrap modes for a style and the kinds of element a style applies to.
 */
using UnityEngine;

public enum StyleWrap 	{ clamp, repeat }
public enum StyleType { image, button, toggle, textField, textArea, box, labell, identifier }
