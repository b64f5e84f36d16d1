/*
 * Steps through cut-scene pages on each left click, firing animator triggers and switching
 * translated text. At the end it either loads the Main scene or hands control back to the map.
 * Awake finds the child Animator and Translater, Start shows page 0 and optional music, and Update
 * advances nowIndex until it reaches cutSceneMany.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutScene : MonoBehaviour
{
    /// <summary>
    /// When set, the final click leaves for the Main scene. Otherwise this object is destroyed and
    /// the map continues.
    /// </summary>
    public bool isEnd;
    public int cutSceneMany;

    /// <summary>
    /// Holds the translation index for each page. Start reads entry 0 without a check, so the list
    /// needs at least one entry; later pages beyond its length keep the last text.
    /// </summary>
    public List<int> textTranslationList;

    public BGMNameEnum bgm;

    public Translater translater;
    public Animator anim;
    

    private int nowIndex;

    void Awake()
    {
        anim = GetComponentInChildren<Animator>();
        translater = GetComponentInChildren<Translater>();


    }
    void Start()
    {
        if(bgm != BGMNameEnum.Null)
        {
            SoundManager.instance.InsBGM(bgm,SoundManager.BGMType.BGM_Map,true);
        }
        translater.index = textTranslationList[nowIndex];
        translater.Sync();

        anim.SetTrigger("first");




    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            //next
            nowIndex++;

            
            // With cutSceneMany 3, the first two clicks raise nowIndex to 1 and 2 and fire
            // "second" and "third". The third click reaches 3 and ends the scene.
            if(nowIndex == cutSceneMany)
            {
                //last
                if(isEnd)
                {
                    SaveLoadManager.instance.DestroyPreset();
                    SceneManager.LoadScene("Main");
                }
                else
                {
                    // Map music restarts before the object is destroyed. Destroy takes effect at
                    // the end of the frame, so Effect_Nodes below still runs.
                    SoundManager.instance.InsBGM(MapManager.instance.nowMap.bgm,SoundManager.BGMType.BGM_Map,true);
                    Destroy(this.gameObject);

                    MapManager.instance.Effect_Nodes();
                }
                return;
            }
            else
            {
                // Only pages 1 to 6 have triggers. Later indexes keep the current animation and
                // only update the text.
                switch (nowIndex)
                {
                    case 1:
                        {
                            anim.SetTrigger("second");
                            break;
                        }
                    case 2:
                        {
                            anim.SetTrigger("third");
                            break;
                        }
                    case 3:
                        {
                            anim.SetTrigger("fourth");
                            break;
                        }
                    case 4:
                        {
                            anim.SetTrigger("fifth");
                            break;
                        }
                    case 5:
                        {
                            anim.SetTrigger("sixth");
                            break;
                        }
                    case 6:
                        {
                            anim.SetTrigger("seventh");
                            break;
                        }
                    default:
                        {

                            break;
                        }
                }
                Sync();
                return;
            }

        }
    }

    private void Sync()
    {
        if(nowIndex >= textTranslationList.Count)
        {
            return;
        }
        translater.index = textTranslationList[nowIndex];
        translater.Sync();
    }
}
