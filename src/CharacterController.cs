/*
 * Moves the player around a rotating world. The arrow keys spin the world object under the
 * character and mirror its sprite. Holding Space in front of a chest picks up a seed, and standing
 * still for plantSpeed seconds plants a tree on the world. The trigger callbacks keep
 * vary.FrontBox in step with contact with the chest, and the status flags carry holding, facing
 * and walking state between frames. Each planted tree raises the static TreeCounterforevo and adds
 * ten seconds to TimeManager.timeValue.
 */
using System.Collections.Generic;
using UnityEngine;
public class CharacterController : MonoBehaviour
{
    /// <summary>
    /// Static, so the count outlives this object and WorldEvo reads it without a reference; Start
    /// resets it for each new game.
    /// </summary>
    public static int TreeCounterforevo;
    [SerializeField] InteractVariable vary;
    [SerializeField] PlayerStatus status;
    [SerializeField] ItemVariable item;

    
    void Start()
    {
        TreeCounterforevo = 0;
    }
    
    void Update()
    {
            //movement
            if (Input.GetKey(KeyCode.RightArrow))
            {
                Debug.Log("Right arrow was pressed");
                Debug.Log("Rotate to right");
                status.isWalk = true;
                status.faceRight = true;
                vary.Direction = 1;
                // The character stays in place while the world turns under it at speed degrees per
                // second. For example, speed 30 at 60 fps turns it about 0.5 degrees per frame.
                vary.world.transform.Rotate(0, 0, vary.speed*vary.Direction * Time.deltaTime);
                // A positive x scale faces right, and the left branch uses -0.1 to mirror the
                // sprite.
                transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                // Moving resets the planting timer, so a tree is planted only after the full
                // plantSpeed spent standing still.
                vary.elapsed = 0f;
            }
            if (Input.GetKeyUp(KeyCode.RightArrow))
            {
                Debug.Log("Stop walking");
                status.isWalk = false;
               
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                Debug.Log("Left arrow was pressed");
                Debug.Log("Rotate to Left");
                status.isWalk = true;
                status.faceRight =false;
                vary.Direction = -1;
                vary.world.transform.Rotate(0, 0, vary.speed * vary.Direction * Time.deltaTime);
                // If both arrows are held, this branch runs last, so its rotation cancels the
                // right one and the sprite ends up facing left.
                transform.localScale = new Vector3(-0.1f, 0.1f, 0.1f);
                vary.elapsed = 0f;
            }
            if (Input.GetKeyUp(KeyCode.LeftArrow))
            {
            Debug.Log("Stop walking");
            status.isWalk = false;
            }

            if (Input.GetKey(KeyCode.Space))
            {
                Debug.Log("Space was pressed");

                
                // Planting needs isWalk to be false, so it waits until the arrow keys are
                // released.
                if (status.isHold && status.isWalk == false)
                {
                    vary.elapsed += Time.deltaTime;
                    // elapsed grows only while Space is held. Releasing Space keeps the partial
                    // time, and only moving or planting clears it.
                    if (vary.elapsed >= vary.plantSpeed)
                    {

                        if (status.faceRight == true)
                        {
                            // The spawn point sits on the side the character faces, mirrored in x.
                            item.SpawnPos = new Vector3(2.15f, 0.85f, 15f);
                        }
                        if (status.faceRight == false)
                        {
                        item.SpawnPos = new Vector3(-2.15f, 1f, 15f);
                        }

                        item.treeArray.Add(item.PosRigid = Instantiate(item.treeRigid, item.SpawnPos, transform.rotation));
                        // Parenting the tree to the world makes it turn along with the world when
                        // the arrows rotate it.
                        item.PosRigid.transform.SetParent(vary.world.transform);
                        
                        TreeCounterforevo++;
                        TimeManager.timeValue += 10f;
                        Debug.Log("Seed was plant");
                        // This drops the seed. If the chest is still in range, the pickup check
                        // below sets isHold again in the same frame.
                        status.isHold = false;
                        vary.elapsed = 0f;
                    }
                }

                // The pickup check runs after the planting check, so a new pickup starts its timer
                // only on the next frame.
                if (status.isHold == false && vary.FrontBox == true)
                {
                    status.isHold = true;
                }
            }
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log("Collide with " + col.name);

            if (col.gameObject.tag == "Chest")
            {
                vary.FrontBox = true;

            }
        
    }

    void OnTriggerStay2D(Collider2D col)
    {
            if (col.gameObject.tag == "Chest")
            {
                vary.FrontBox = true;

            }
        
    }

    void OnTriggerExit2D(Collider2D col)
    {
      
            // Leaving any collider clears FrontBox, not only a chest.
            vary.FrontBox = false;
            Debug.Log("Not collide with " + col.name);

            if (col.gameObject.tag == "Chest")
            {
                vary.FrontBox = false;

            }
        
    }
    
        [System.Serializable]
    public class InteractVariable
    {
        public GameObject world;
        public float speed;
        public float plantSpeed;
        public float HealSpeed;
        public int Direction;
        public bool FrontBox;
        public int InteractCounter;
        public float elapsed = 0f;
    }


    [System.Serializable]
    class PlayerStatus
    {
        public bool isHold;
        public bool faceRight =true;
        public bool isWalk;
    }

    [System.Serializable]
    public class ItemVariable
    {
        public GameObject tree;
        public List<GameObject> treeArray = new List<GameObject>();
        public List<GameObject> ruinedTreeArray = new List<GameObject>();
        public List<GameObject> firedTreeArray = new List<GameObject>();
        public Transform PlantSeedPos;
        public GameObject treeRigid;
        public GameObject PosRigid;
        public Vector3 SpawnPos = new Vector3(-0.15f, 2.24f, 0f);
        public int TreeCounter;
    }
}
