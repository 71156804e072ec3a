/*
 * Builds and draws a board of stacked card tiles and turns taps on them into click events. Awake
 * loads the tile prefab and 16 sprites and sizes the orthographic camera. CreatCardNew fills
 * card_item_list with one list per layer, deals each slot a type from a pool that holds each drawn
 * type three times, and creates a sprite object per slot. creatSaveCard rebuilds the same board
 * from saved SheepCard data. Update raycasts mouse clicks and dispatches the hit object's "i-j"
 * name, which indexes card_item_list by layer and position, and creatSpine plays a disappear
 * effect at a point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Spine.Unity;
using Spine;

public class CreatAnimalCard : MonoBehaviour
{
    private GameObject card_item_perfab;
    public static CreatAnimalCard instance;

    private List<Sprite> card_sprite;//导入的所有动物卡图
    public Camera orthoCamera;

    private GameObject ui_controller;


    private GameObject animator_buff_prefab;
    private GameObject animator_pet_prefab;

    private void Awake()
    {
        instance = this;
        card_item_perfab = Resources.Load<GameObject>("card/card_item/card_");

        card_sprite = new List<Sprite>();
        // Sprites 0 to 15 are indexed directly by card_type, and index 15 is the gift type, so
        // every card_type must stay below 16.
        for (int i = 0; i < 16; i++)
        {
            card_sprite.Add(Resources.Load<Sprite>("card/card_sprite/" + i.ToString()));
        }


        orthoCamera = GameObject.Find("GameCamera").GetComponent<Camera>();


        // Orthographic size is half the view height, so dividing by the aspect keeps the visible
        // width at 56.25 world units; for 1080x1920 the aspect is 0.5625 and the size is 28.125 /
        // 0.5625 = 50.
        float num = (float)Math.Round((28.125f) / ((float)Screen.width / (float)Screen.height),4);
        // Devices whose lowercase model name starts with "ipa" get a fixed size of 49.9 instead of
        // the aspect-based value.
        if (SystemInfo.deviceModel.ToLower().Trim().Substring(0, 3) == "ipa") {
            num = 49.9f;
        }

        orthoCamera.orthographicSize = num;
    }

    /// <summary>
    /// 场景摄像机isVisible显示
    /// </summary>
    /// <param name="visible"></param>
    public void SetCameraVisible(bool visible) {
        GameUtils.SetActive(orthoCamera, visible);
        GameHelper.ShowSheepPlayUI(visible);
    }



    /// <summary>
    /// The outer index is the layer and the inner index is the position after sorting by y; the
    /// "i-j" object names and the saved board use these same indices.
    /// </summary>
    public List<List<SheepCard>> card_item_list = new List<List<SheepCard>>();

    //card_layer:层数 ; extra_max：每边备用卡数量 ; 
    public List<List<SheepCard>> CreatCardNew(int all_card_numbers, int card_type_max, int card_layer, int extra_max, List<List<Vector2>> map_list, List<Vector2> left_extra_list, List<Vector2> right_extra_list)
    {
        // 获取礼卡配置
        int giftRandomRate = ConfigManager.GetCommonConf().rewardrate;
        //获取全部卡牌 设置父对象
        List<int> choose_card_list = new List<int>();
        // Collects each distinct type actually dealt, including the gift type, so its count can be
        // saved as this_time_cardtype.
        List<int> txttype_list = new List<int>();


        //生成全部卡牌
        card_item_list.Clear();
        //找到所有关卡的16种卡片
        




         List<int> all_card_types = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Range(0, 15));
        
        // 随机选择指定数量的卡片类型
        List<int> selected_card_types = new List<int>();
        // Each pick removes its candidate from types 0 to 14, so types never repeat and
        // card_type_max must not exceed 15; type 15 is left for gift cards.
        for (int t = 0; t < card_type_max; t++)
        {
            int randomIndex = UnityEngine.Random.Range(0, all_card_types.Count);
            selected_card_types.Add(all_card_types[randomIndex]);
            all_card_types.RemoveAt(randomIndex);
        }
        
        Debug.Log(string.Format("[CreatCardNew] 随机选出的 {0} 个类型: {1}", card_type_max, string.Join(",", selected_card_types)));
        
        // 只使用选中的卡片类型生成后续逻辑
        for (int i = 0; i < all_card_numbers; i++)
        {
            int type = 0;
            // The draw is 0 to 99, so rewardrate works as a percentage; with a rate of 10, about
            // one triple in ten becomes a gift while the gift switch is on.
            int randomValue = UnityEngine.Random.Range(0, 100);
            
            if (GameHelper.IsGiftSwitch() && randomValue < giftRandomRate)
            {
                type = 15; // 随机数小于指定值：生成礼卡
            }
            else
            {
                type = selected_card_types[UnityEngine.Random.Range(0, selected_card_types.Count)];
            }
            
            // Each draw adds three copies, so the pool holds 3 × all_card_numbers entries; this
            // must equal the number of slots placed below, because every slot removes one entry.
            choose_card_list.Add(type);
            choose_card_list.Add(type);
            choose_card_list.Add(type);
            
            if (!txttype_list.Contains(type))
                txttype_list.Add(type);
        }




        SaveManager.GetSaveObject().this_time_cardtype=txttype_list.Count;
        for (int i = 0; i < card_layer; i++)
        {
            card_item_list.Add(new List<SheepCard>());
        }

        // The i-th extra position goes to layer i, so neither extra list may be longer than
        // card_layer; left and right extras at the same index share a layer.
        if (left_extra_list.Count > 0 || right_extra_list.Count > 0)
        {
            for (int i = 0; i < left_extra_list.Count; i++)
            {
                SheepCard item = new SheepCard()
                {
                    pos_x = left_extra_list[i].x,
                    pos_y = left_extra_list[i].y,
                    _layer = i,
                };
                card_item_list[i].Add(item);
            }

            for (int i = 0; i < right_extra_list.Count; i++)
            {
                SheepCard item = new SheepCard()
                {
                    pos_x = right_extra_list[i].x,
                    pos_y = right_extra_list[i].y,
                    _layer = i,
                };
                card_item_list[i].Add(item);
            }
        }

        int total_map_number = 0;
        for (int i = 0; i < map_list.Count; i++)
        {
            total_map_number += map_list[i].Count;
        }
        for (int i = 0; i < total_map_number; i++)
        {
            SheepCard card = new SheepCard();
            // Picks a random non-empty layer, then a random position in it, and removes that
            // position, so each map position is used exactly once.
            int layer = PickNonEmptyLayer(map_list);
            int rand = UnityEngine.Random.Range(0, map_list[layer].Count);
            card.pos_x = map_list[layer][rand].x;
            card.pos_y = map_list[layer][rand].y;
            card._layer = layer;
            card_item_list[layer].Add(card);
            map_list[layer].RemoveAt(rand);
        }


        for (int i = 0; i < card_item_list.Count; i++) //按照坐标添加
        {
            // Sorts each layer from top row to bottom row, so the row offset below grows downward.
            card_item_list[i].Sort((a, b) => b.pos_y.CompareTo(a.pos_y));
        }


        int rd = 0;
        for (int i = 0; i < card_item_list.Count; i++)
        {
            // num rises by 0.05 at each new row. For example, on layer 2 the third distinct row
            // gets z = 400 − 2 − 0.15 = 397.85, so higher layers and lower rows get smaller z.
            // Because last_y starts at 0, a first row at y = 0 adds no offset.
            float num = 0;
            float last_y = 0;
            for (int j = 0; j < card_item_list[i].Count; j++)
            {

                if (last_y != card_item_list[i][j].pos_y)
                {
                    num += 0.05f;
                    last_y = card_item_list[i][j].pos_y;
                }


                GameObject card_item = Instantiate(card_item_perfab, new Vector3(card_item_list[i][j].pos_x, card_item_list[i][j].pos_y, 400 - card_item_list[i][j]._layer - num), Quaternion.identity, this.gameObject.transform);



                // Takes a random pool entry and removes it, so the dealt types match the pool
                // counts exactly.
                rd = UnityEngine.Random.Range(0, choose_card_list.Count);
                card_item.GetComponent<SpriteRenderer>().sprite = card_sprite[choose_card_list[rd]];

                card_item_list[i][j].sheep_card = card_item;
                card_item_list[i][j].card_type = choose_card_list[rd];
                // This name is what Update dispatches on a click, so it must stay in sync with the
                // list indices.
                card_item.gameObject.name = i.ToString() + "-" + j.ToString();

                choose_card_list.RemoveAt(rd);
            }
        }


        return card_item_list;
    }


    public void creatSaveCard(List<List<SheepCard>> card_item_list)
    {
        // Adopts the saved lists as the live board and deals nothing randomly. z uses only the
        // layer, without the row offset that CreatCardNew adds.
        this.card_item_list = card_item_list;
        for (int i = 0; i < card_item_list.Count; i++)
        {
            for (int j = 0; j < card_item_list[i].Count; j++)
            {
                GameObject card_item = Instantiate(card_item_perfab, new Vector3(card_item_list[i][j].pos_x, card_item_list[i][j].pos_y, 400 - card_item_list[i][j]._layer), Quaternion.identity, this.gameObject.transform);
                card_item.GetComponent<SpriteRenderer>().sprite = card_sprite[card_item_list[i][j].card_type];
                card_item_list[i][j].sheep_card = card_item;


                // Cards already in the slot or already out are restored at the 4.628 scale.
                if (card_item_list[i][j].in_slot || card_item_list[i][j].is_out)
                {
                    card_item.transform.localScale = new Vector3(4.628f, 4.628f, 1);
                }

                card_item.gameObject.name = i.ToString() + "-" + j.ToString();
            }
        }
    }


    private void Update()
    {
        if (Input.GetMouseButtonDown(0) == true)
        {
            // The Popup object is found once and cached; clicks are ignored while it has any
            // child, that is, while a popup is open.
            if (ui_controller == null)
            {
                ui_controller = GameObject.Find("Popup");
            }
            if (ui_controller.transform.childCount != 0)
            {
                return;
            }

            Ray ray = orthoCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // The raycast only hits colliders on physics layer 6.
            int mask = 1 << 6;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, mask))
            {
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.card_click, hit.collider.gameObject.name);
            }
        }
    }


    public void creatSpine(int type, Vector3 vec3)
    {

        if (animator_buff_prefab == null)
        {
            animator_buff_prefab = Resources.Load<GameObject>("card/bg_img/fx_disaappear_1");
        }
        if (animator_pet_prefab == null)
        {
            animator_pet_prefab = Resources.Load<GameObject>("card/bg_img/fx_disaappear_2");
        }

        // Type 1 plays the buff effect, type 2 plays the pet effect, and any other type does
        // nothing; effects sit at z = 110.
        if (type == 1)
        {
          
            SkeletonAnimation temp = Instantiate(animator_buff_prefab,new Vector3(vec3.x, vec3.y,110),Quaternion.identity,this.gameObject.transform).GetComponent <SkeletonAnimation>();
              temp.AnimationState.SetAnimation(0, "disappear01",true);
            // Complete fires at the end of the first pass of the looping animation, so the effect
            // object is destroyed after playing once.
            temp.AnimationState.Complete += delegate
            {
                UnityEngine.Object.Destroy(temp.gameObject);
            };
        }
        if (type == 2)
        {

            SkeletonAnimation temp = Instantiate(animator_pet_prefab, new Vector3(vec3.x, vec3.y, 110), Quaternion.identity, this.gameObject.transform).GetComponent<SkeletonAnimation>();
              temp.AnimationState.SetAnimation(0, "disappear02",true);
            temp.AnimationState.Complete += delegate
            {
                UnityEngine.Object.Destroy(temp.gameObject);
            };
        }
    }



    /// <summary>
    /// Retries random layers until it finds a non-empty one. The caller runs once per remaining
    /// position, so a non-empty layer exists whenever it is called.
    /// </summary>
    private int PickNonEmptyLayer(List<List<Vector2>> map_list)
    {
        int layer = UnityEngine.Random.Range(0, map_list.Count);
        if (map_list[layer].Count == 0)
        {
            layer = PickNonEmptyLayer(map_list);
        }
        return layer;
    }

}
