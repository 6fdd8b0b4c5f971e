/*
 * Chest screen. While the open button is visible, it shows a random preview item each second.
 * Opening plays the chest animation, draws a weighted random reward, enlarges it, grants it and
 * then resets the screen. The reward drawn from contents is shown and granted through objs at the
 * same index. The chest animation stays frozen on its first frame at speed 0 until an opening sets
 * the speed to 1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ChestPanel : MonoBehaviour {
  public GameObject button;
  public GameObject glowObj;

  public List<GameObject> objs;
  public List<ChestItem> contents;
  public string aniName;

  private AudioSource openChestSound;

  void Awake() {
    openChestSound = GameObject.Find("Music/UI_box_open").GetComponent<AudioSource>();
  }

  private int showIdx;
  private float showTime;

  void OnEnable() {
    animation[aniName].speed = 0;
    animation.Play(aniName);

    glowObj.SetActiveRecursively(false);

    for (int i = 0; i < objs.Count; ++i) {
      objs[i].SetActiveRecursively(false);
    }
  }

  void Update() {
    // Hiding the button during an opening also stops this preview cycle.
    if (!button.active) {
      return;
    }

    showTime -= Time.deltaTime;
    if (showTime < 0) {
      objs[showIdx].SetActiveRecursively(false);
      showIdx = Random.Range(0, objs.Count);

      objs[showIdx].transform.localPosition = Vector3.zero;
      objs[showIdx].SetActiveRecursively(true);

      showTime = 1;
    }
  }


  public void OpenChest() {
    button.SetActiveRecursively(false);

    objs[showIdx].SetActiveRecursively(false);

    StartCoroutine(ExecuteOpenChest());
  }
  IEnumerator ExecuteOpenChest() {
    animation[aniName].speed = 1;

    yield return new WaitForSeconds(0.5f);

    glowObj.SetActiveRecursively(true);

    if (SoundOpen.isSoundOpen) {
      openChestSound.Play();
    }

    // Weighted draw: with probabilities 10, 30 and 60 the total is 100. A draw of 35 passes the
    // first entry, drops to 25 and lands on index 1. If no entry matches, index 0 is kept.
    int totalProbabilities = 0;
    for (int i = 0; i < contents.Count; ++i) {
      totalProbabilities += contents[i].probability;
    }
    float probability = Random.Range(0f, totalProbabilities);
    int rewardIdx = 0;
    for (int i = 0; i < contents.Count; ++i) {
      if (probability < contents[i].probability) {
        rewardIdx = i;
        break;
      }
      probability -= contents[i].probability;
    }
    objs[rewardIdx].transform.position = transform.position - Vector3.forward;
    objs[rewardIdx].SetActiveRecursively(true);

    Vector3 scale = objs[rewardIdx].transform.localScale;
    TweenScale.Begin(objs[rewardIdx], 1, scale * 3).method = UITweener.Method.EaseInOut;

    yield return new WaitForSeconds(1.5f);

    objs[rewardIdx].GetComponent<ChestContent>().Reward();
    objs[rewardIdx].SetActiveRecursively(false);

    // Restoring the scale lets the next tween grow from the original size.
    objs[rewardIdx].transform.localScale = scale;

    animation.Stop(aniName);
    animation[aniName].speed = 0;
    animation.Play(aniName);
    button.SetActiveRecursively(true);
    glowObj.SetActiveRecursively(false);
  }
  /// <summary>
  /// Editor context-menu action that bubble-sorts objs by name with string.CompareTo, which changes
  /// the contents entry each object pairs with.
  /// </summary>
  [ContextMenu("sort")]
  void sort() {
    if (objs == null || objs.Count <= 0) {
      return;
    }

    for (int i = 0; i < objs.Count; ++i) {
      for (int j = 0; j < objs.Count - 1; ++j) {
        if (objs[j].name.CompareTo(objs[j + 1].name) > 0) {
          GameObject temp = objs[j];
          objs[j] = objs[j + 1];
          objs[j + 1] = temp;
        }
      }
    }
  }
}
