/*
 * UI_Button subclasses Unity's Button and adds no members of its own.
 */
using AK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_Button : Button
{}
