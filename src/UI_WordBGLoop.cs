/*
 * Scrolls the renderer's main texture by adding LoopSpeed to its offset once per frame, so the
 * scroll speed depends on frame rate.
 */
using UnityEngine;

public class UI_WordBGLoop : MonoBehaviour
{
  private Vector2 offsetValue;
  public Vector2 LoopSpeed = new Vector2(0.001f, 0.0f);
  void Start()
  {

  }

  void Update()
  {
    offsetValue = offsetValue + LoopSpeed;
    GetComponent<Renderer>().material.mainTextureOffset = offsetValue;
  }
}
