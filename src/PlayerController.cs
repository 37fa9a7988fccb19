/*
 * Drives the player in a 2D scene. It moves the rigidbody from input and scales the player with
 * vertical movement. It also turns contact with tagged objects into an interaction prompt, a menu
 * and dialogue. The contact handlers record the touched object and whether its requirements are
 * met. Update then opens the menu, and the menu's Interact call rewrites that object's Dialogue,
 * starts it on the DialogueManager, updates the inventory and saves. Start must run LoadPlayer
 * before it applies the hat, fog and grave state, because those flags come from the saved
 * inventory.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{

    public float speed = 3f;
    public float verticalSpeed = 1.5f;
    public string lastScene = "";
    public GameObject interactioinAlert;
    public GameObject interactioinMenu;
    public GameObject interactionItem;
    public GameObject dialogBox;
    public Button interactBtn;
    /// <summary>
    /// Item names held by the player. SaveSystem saves and restores the whole list, and Interact
    /// and SceneChanger components check it.
    /// </summary>
    public List<string> inventory;

    /// <summary>
    /// Whether the menu's interact button is shown; it is recomputed on each contact from the
    /// touched object's tag and requirements.
    /// </summary>
    private bool canInteract = true;
    /// <summary>
    /// Last rounded y position at which the scale changed, so UpScale and DownScale step at most
    /// once per change of position.
    /// </summary>
    private double playerPosition;
    private Button[] menuOptions;
    /// <summary>
    /// Child named "Player" whose x scale is flipped to face the direction of movement.
    /// </summary>
    private Transform playerPrefab;
    private PlayerData pd;
    private Animator playerAnimation;
    private Rigidbody2D player;
    /// <summary>
    /// Set by combining cactus and rope, or by a saved "cactusHat". It shows the hat, tints the fog
    /// and changes the toolbox lines.
    /// </summary>
    [SerializeField]
    private bool hasCactusHat;
    private bool hasKeys;
    /// <summary>
    /// Set from a saved "deadBody" entry; it makes Start and Update reveal the grave.
    /// </summary>
    [SerializeField]
    private bool FoundDeadCrew;
    public bool canOpenMenu  ;
    private GameObject cactusHat;
    [SerializeField]
    private ParticleSystem fog;
    [SerializeField]
    private GameObject grave;
    /// <summary>
    /// Set after bumping a "wigglyboy"; later trigger entries then skip its dialogue setup.
    /// </summary>
    private bool wigglyHidden;
    /// <summary>
    /// White at 10% alpha, used as the fog's start colour while the hat is worn.
    /// </summary>
    private Color newFogColor = new Color(1f, 1f, 1f, 0.1f);

    void Start()
    {
        player = GetComponent<Rigidbody2D>();
        // Gravity is off, so all motion comes from the input velocity set in FixedUpdate.
        player.gravityScale = 0;
        // An empty list as the default; LoadPlayer replaces it when a save exists.
        inventory = new List<string>();
        grave = GameObject.Find("grave");
        // Must run before the checks below, which read the flags LoadPlayer sets.
        LoadPlayer();
        menuOptions = interactioinMenu.GetComponentsInChildren<Button>();
        // Only direct children are searched for "Player", and only that child's direct children
        // for "cactusHat".
        foreach (Transform t in transform)
        {
            if (t.name == "Player")
            {
                playerPrefab = t;
                foreach (Transform p in t)
                {
                    if (p.name == "cactusHat")
                    {
                        cactusHat = p.gameObject;
                    }
                }
            }
        }
        if (hasCactusHat)
        {
            cactusHat.SetActive(true);
        }

        // The fog is tinted only when the scene has a FogCloud and the hat is held.
        if (GameObject.Find("FogCloud") && hasCactusHat)
        {
            fog = GameObject.Find("FogCloud").GetComponent<ParticleSystem>();
            var main = fog.main;
            main.startColor = newFogColor;
        }

        if (FoundDeadCrew && grave)
        {
            // Index 0 is the grave itself, so index 1 is its first descendant, found even when
            // inactive, and it is shown.
            grave.GetComponentsInChildren<Transform>(true)[1].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Handles solid contact with tagged objects: shows the prompt, remembers the object for
    /// Interact and sets canInteract by tag. Interactive objects need their Interact requirements,
    /// and info objects never allow interaction. An enemy destroys the player object. A wigglyboy
    /// gets a fixed line and its animator's tooClose flag.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "interactive" || col.gameObject.tag == "item" || col.gameObject.tag == "info" || col.gameObject.tag == "enemy" || col.gameObject.tag == "wigglyboy")
        {
            interactioinAlert.SetActive(true);
            canOpenMenu = true;
            interactionItem = col.gameObject;
            //check for things required
            GameObject itemGot = col.gameObject;
            if (col.gameObject.tag == "interactive")
            {
                if (itemGot.GetComponent<Interact>().interact(inventory))
                {
                    canInteract = true;
                }
                else
                {
                    canInteract = false;
                }
            }
            else if (col.gameObject.tag == "info")
            {
                canInteract = false;
            } else if (col.gameObject.tag == "enemy")
            {
                Destroy(gameObject);
            }
            else if (col.gameObject.tag == "wigglyboy")
            {
                col.gameObject.GetComponentInChildren<Animator>().SetBool("tooClose", true);
                wigglyHidden = true;
                    itemGot.gameObject.GetComponent<Dialogue>().name = "Wigglyboys";
                    string[] d = { "Well... that didnt work" };
                    itemGot.gameObject.GetComponent<Dialogue>().sentences = d;
                    canInteract = true;

            }else
            {
                canInteract = true;
            }
    
            // When the requirement is met, the toolbox and terminal get their success lines in
            // place of the Dialogue set in the scene.
            if (col.gameObject.name == "toolBox" && canInteract)
            {
                col.gameObject.GetComponent<Dialogue>().name = "Toolbox";
                string[] newSentences = { "Just what i needed!", "Now i can work on the ship" };
                col.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            }
            if (col.gameObject.name == "Terminal" && canInteract)
            {
                col.gameObject.GetComponent<Dialogue>().name = "Terminal";
                string[] newSentences = { "Now I just need to dismantle you", "Terminal: Noooooooooo!" };
                col.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            }
        }

    }

    /// <summary>
    /// Leaving a contact while the prompt is showing closes the menu. closeMenu shows the prompt
    /// again, so hiding it has to come after that call.
    /// </summary>
    void OnCollisionExit2D(Collision2D col)
    {
        if (interactioinAlert.active)
        {
            closeMenu();
            interactioinAlert.SetActive(false);
            canOpenMenu = false;
        }
    }

    /// <summary>
    /// Same flow as OnCollisionEnter2D for trigger overlaps, except that an enemy only has its
    /// requirements checked. A wigglyboy gets one of two lines depending on whether its
    /// requirements are met.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "interactive" || col.gameObject.tag == "item" || col.gameObject.tag == "info" || col.gameObject.tag == "enemy" || col.gameObject.tag == "wigglyboy")
        {
            interactioinAlert.SetActive(true);
            canOpenMenu = true;
            interactionItem = col.gameObject;
            //check for things required
            GameObject itemGot = col.gameObject;
            if (col.gameObject.tag == "interactive")
            {
                if (itemGot.GetComponent<Interact>().interact(inventory))
                {
                    canInteract = true;
                }
                else
                {
                    canInteract = false;
                }
            }
            else if (col.gameObject.tag == "info")
            {
                canInteract = false;
            }
            else if (col.gameObject.tag == "wigglyboy" && !wigglyHidden)
            {
                    if (itemGot.GetComponent<Interact>().interact(inventory))
                    {
                        itemGot.gameObject.GetComponent<Dialogue>().name = "Wigglyboys";
                        string[] d = { "Go on guys, have some berries" };
                        itemGot.gameObject.GetComponent<Dialogue>().sentences = d;
                        canInteract = true;
                    }else{
                        itemGot.gameObject.GetComponent<Dialogue>().name = "Wigglyboys";
                        string[] d = { "Easy... easyy", "Dont leave guys" };
                        itemGot.gameObject.GetComponent<Dialogue>().sentences = d;
                        canInteract = true;
                    }
                
            }
            else
            {
                // A wigglyboy also reaches this branch once wigglyHidden is set, so it keeps its
                // last Dialogue and allows interaction.
                canInteract = true;
            }
            if (col.gameObject.name == "toolBox" && canInteract)
            {
                col.gameObject.GetComponent<Dialogue>().name = "Toolbox";
                string[] newSentences = { "Nice That's my ToolBox!", "If I remember correctly it contained my tools.", "I should be able to open it with my keys" };
                col.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            }
            // This check runs after the canInteract one, so its locked-toolbox lines win; the
            // return also skips the enemy check below.
            if (col.gameObject.name == "toolBox" && hasCactusHat)
            {
                col.gameObject.GetComponent<Dialogue>().name = "Toolbox";
                string[] newSentences = { "My toolbox!!", "sight.... it's locked, where did my keys endedup" };
                col.gameObject.GetComponent<Dialogue>().sentences = newSentences;
                return;
            }
            // An enemy first gets canInteract set to true by the else branch; this check then
            // recomputes it from the enemy's requirements.
            if (col.gameObject.tag == "enemy")
            {
                if (itemGot.GetComponent<Interact>().interact(inventory))
                {
                    canInteract = true;
                }
                else
                {
                    canInteract = false;
                }
            }

        }

    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (interactioinAlert.active)
        {
            closeMenu();
            interactioinAlert.SetActive(false);
            canOpenMenu = false;
        }
    }

    void Update()
    {
        // && binds tighter than ||, so either E or joystick button 0 opens the menu when it is
        // hidden and a contact allows it. Once the menu is open, holding the key does nothing
        // more.
        if (!interactioinMenu.active && Input.GetKey(KeyCode.E) && canOpenMenu || !interactioinMenu.active && Input.GetKey(KeyCode.Joystick1Button0) && canOpenMenu)
        {
            openMenu();
        }
        // Net effect: the grave is activated when FoundDeadCrew is set and the grave is inactive;
        // otherwise nothing changes.
        if (grave)
        {
            if (FoundDeadCrew != grave.active)
            {
                grave.SetActive(true);

            }
        }
    }

    void FixedUpdate()
    {
        // While the menu or dialogue box is open, movement input is ignored and the animator's
        // Speed stays 0. Escape or joystick button 1 closes the menu and brings back the prompt.
        if (interactioinMenu.active || dialogBox.active)
        {
            GetComponentInChildren<Animator>().SetFloat("Speed", 0f);
            if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Joystick1Button1))
            {
                closeMenu();
                canOpenMenu = true;
                interactioinAlert.SetActive(true);
            }
        }
        else
        {
            float h = Input.GetAxis("Horizontal");
            // Moving right sets the child's x scale to -1 and moving left sets it to 1; h = 0
            // keeps the last facing.
            if (h > 0)
            {
                playerPrefab.transform.localScale = new Vector3(-1f, 1f, 1f);
            }
            else if (h < 0)
            {
                playerPrefab.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                h = 0;
            }
            float v = Input.GetAxis("Vertical");
            // Moving up shrinks the whole player and moving down grows it, one small step per
            // FixedUpdate, kept between scales 0.7 and 1.
            if (v > 0)
            {
                player.transform.localScale = DownScale(player.transform.localScale);
            }
            else if (v < 0)
            {
                player.transform.localScale = UpScale(player.transform.localScale);
            }
            else
            {
                v = 0;
            }
            // Speed is |h| + |v|, so full diagonal input gives 2.
            GetComponentInChildren<Animator>().SetFloat("Speed", Mathf.Abs(h) + Mathf.Abs(v));

            // With the defaults, full input moves the player 3 units/s sideways and 1.5 units/s
            // vertically.
            player.velocity = new Vector2(speed * h, verticalSpeed * v);
        }
    }
    public void closeMenu()
    {
        // The prompt is re-shown while still in contact.
        canOpenMenu = true;
        interactioinAlert.SetActive(true);
        interactioinMenu.SetActive(false);
    }

    public void openMenu()
    {

        // Focuses the buttons tagged "main" so keyboard or controller navigation starts there; if
        // there are several, the last one selected keeps focus.
        foreach (Button m in menuOptions)
        {
            if (m.tag == "main")
            {
                m.OnSelect(null);
                m.Select();
            }
        }
        interactioinMenu.SetActive(true);
        interactioinAlert.SetActive(false);
        // The interact button is shown only when the last contact allowed interaction.
        interactBtn.gameObject.SetActive(canInteract);
        // Clears the velocity left by the last FixedUpdate.
        player.velocity = Vector2.zero;
    }

    /// <summary>
    /// Runs for the remembered object. Each name check gives the object its outcome lines and
    /// starts them as dialogue. The object's tag then decides the inventory change. Items are added
    /// and destroyed, and some interactive objects add fixed entries or load a scene. Enemies add
    /// "enemy". Finally the game is saved and the prompt is closed.
    /// </summary>
    public void Interact()
    {
        if(interactionItem.name == "Beans"){
            interactionItem.gameObject.GetComponent<Dialogue>().name = "Can of Beans";
            string[] newSentences = { "Got a can of Beans!", "I'm such a human-bean... heh" };
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
        }
        if(interactionItem.name == "door"){
            interactionItem.gameObject.GetComponent<Dialogue>().name = "Door";
            string[] newSentences = { "Got a Door!", "How a-door-able?" };
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
        }
        if(interactionItem.name == "rope"){
            interactionItem.gameObject.GetComponent<Dialogue>().name = "Rope";
            string[] newSentences = { "Got Rope!", "I would think of a rope pun but they are knot for everyone" };
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
        }
        if(interactionItem.name == "Keys"){
            interactionItem.gameObject.GetComponent<Dialogue>().name = "Keys";
            string[] newSentences = { "Got a Key!", "Man... This place is key-lling me..." };
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
        }
        if(interactionItem.name == "cactus"){
            interactionItem.gameObject.GetComponent<Dialogue>().name = "Cactus";
            string[] newSentences = { "Got a Glowing Cactus.", "- You tie the cactus to you head with some of the rope. -","It looks ON POINT!" };
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
        }
         if(interactionItem.name == "enemy"){
            interactionItem.gameObject.GetComponent<Dialogue>().name = "Sand Monster";
            string[] newSentences = { "Eat some beans!", "- The monster ferociously eats the beans as it Burp and spits a pice of metal. -","Got Sheet Metal!" };
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
        }

        if (interactionItem.name == "CaveEntrance")
        {
            interactionItem.gameObject.GetComponent<Dialogue>().name = "Cave Entrance";
            string[] newSentences = { "Ahhhh perrrrfect for a shelter.", "- Fine, leave me! I know you'll come back knocking -", "Whaa... what?" };
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            // Reveals the entrance's first descendant; index 0 is the entrance itself.
            interactionItem.gameObject.GetComponentsInChildren<Transform>(true)[1].gameObject.SetActive(true);
            StartDialog();
        }
        if(interactionItem.name == "toolBox"){
           interactionItem.gameObject.GetComponent<Dialogue>().name = "toolBox";
            string[] newSentences = { "Nice its open now!", "Got Machete & repair tools","I should be able to replace my broken H.O.M.E device with these...", "I could use the ships Dock as a Workbench..." };
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog(); 
        }
        if(interactionItem.name == "vegetation"){
           interactionItem.gameObject.GetComponent<Dialogue>().name = "vegetation";
            string[] newSentences = { "- You cut the Alien Plants with your Machete -", "- A small green ruby falls to the ground making a 'clink' sound. -", "That brings good old memories...", "The path is now open" };
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog(); 
        }

         if(interactionItem.name == "obsidian"){
           interactionItem.gameObject.GetComponent<Dialogue>().name = "obsidian";
            string[] newSentences = { "- This Obsedian crystal seems to be quite hard. -", "- Maybe it will come handy! -", "Got Obsidian!" };
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
            // StartDialogue copies the sentences into its queue at once, so the text still shows
            // after the object is destroyed.
            Destroy(interactionItem); 
        }

        if(interactionItem.name == "sticks"){
           interactionItem.gameObject.GetComponent<Dialogue>().name = "sticks";
            string[] newSentences = { "Got sticks!"};
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
            Destroy(interactionItem); 
        }

        if(interactionItem.name == "berries"){
           interactionItem.gameObject.GetComponent<Dialogue>().name = "berries";
            string[] newSentences = { "Got berries!", "Such a small portion for me to eat..."};
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
            Destroy(interactionItem); 
        }

        if(interactionItem.name == "leaves"){
           interactionItem.gameObject.GetComponent<Dialogue>().name = "leaves";
            string[] newSentences = { "Got leaves!", "Quite fluffy for leaves!"};
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
            Destroy(interactionItem); 
        }

        if(interactionItem.name == "crystal"){
           interactionItem.gameObject.GetComponent<Dialogue>().name = "crystal";
            string[] newSentences = { "- The Crystal breaks as you use the obsidian -", "Got Machete Cystal CORE!"};
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
            Destroy(interactionItem); 
        }

        if(interactionItem.name == "fire"){
           interactionItem.gameObject.GetComponent<Dialogue>().name = "fire";
            string[] newSentences = { "You start a small fire using Sticks and Wiggle Mucus.", "Nice! Cozzy just as home..."};
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
            interactionItem.gameObject.GetComponentsInChildren<Transform>(true)[1].gameObject.SetActive(true);
        }

        if(interactionItem.name == "bed"){
           interactionItem.gameObject.GetComponent<Dialogue>().name = "bed";
            string[] newSentences = { "You start craft a bed using leafes and sticks.", "Nice! I could call this home..."};
            interactionItem.gameObject.GetComponent<Dialogue>().sentences = newSentences;
            StartDialog();
            interactionItem.gameObject.GetComponentsInChildren<Transform>(true)[1].gameObject.SetActive(true);
        }

        if (interactionItem.tag == "item" && interactionItem != null)
        {
            // Picking up cactus while holding rope, or rope while holding cactus, also adds
            // "cactusHat" and shows the hat. The picked item's own name is still added below.
            if (interactionItem.name == "cactus" && inventory.Contains("rope") || interactionItem.name == "rope" && inventory.Contains("cactus"))
            {
                Debug.Log("cactusHat! :D");
                inventory.Add("cactusHat");
                cactusHat.SetActive(true);
                hasCactusHat = true;
            }

            // Items are saved by name, so LoadPlayer later destroys a scene object with that name.
            inventory.Add(interactionItem.name);
            Debug.Log("item = " + string.Join(",", inventory));
            Destroy(interactionItem);
            SavePlayer();
        }
        else if (interactionItem.tag == "interactive")
        {
            // Opening the toolbox adds three entries at once, which other objects' requiredItems
            // can check.
            if(interactionItem.name=="toolBox"){
                inventory.Add("toolBox");
                inventory.Add("tools");
                inventory.Add("machete");
                Destroy(interactionItem); 

            }
            if (interactionItem.name == "deadBody")
            {
                inventory.Add("deadBody");
                Destroy(interactionItem);
                // Uses the grave found in Start, and shows its first descendant as soon as the
                // body is taken.
                grave.GetComponentsInChildren<Transform>(true)[1].gameObject.SetActive(true);

            }
            if (interactionItem.name == "vegetation")
            {
                inventory.Add("vegetation");
                Destroy(interactionItem);
                
            }
            if (interactionItem.name == "Terminal")
            {
                inventory.Add("Terminal");
                Destroy(interactionItem);
                
            }
            if (interactionItem.name == "HOME")
            {
                // LoadScene takes effect after this frame, so the save and cleanup lines below
                // still run.
                SceneManager.LoadScene("CallHome");

            }
            SavePlayer();
            Debug.Log("Interacting with a " + interactionItem.name);
        }
        else if (interactionItem.tag == "enemy")
        {
            inventory.Add("enemy");
            Destroy(interactionItem);
        }
        // Saves for every tag, including enemies and objects that only show dialogue.
        SavePlayer();
        closeMenu();
        // closeMenu shows the prompt again, so these lines hide it and block the menu until the
        // next contact.
        interactioinAlert.SetActive(false);
        canOpenMenu = false;
    }

    /// <summary>
    /// Grows the scale by 0.005 on each axis while the rounded y scale is under 1 and the rounded y
    /// position has changed since the last step. From 0.7, about 60 steps reach 1.
    /// </summary>
    Vector3 UpScale(Vector3 scale)
    {
        if (System.Math.Round(scale.y, 3) < 1 && playerPosition != System.Math.Round(player.transform.position.y, 2))
        {
            playerPosition = System.Math.Round(player.transform.position.y, 2);
            scale = scale + new Vector3(0.005f, 0.005f, 0.005f); 
        }
        return scale;
    }
    /// <summary>
    /// Mirror of UpScale: shrinks by 0.005 while the rounded y scale is above 0.7. Standing still
    /// keeps the position, so the scale stops changing.
    /// </summary>
    Vector3 DownScale(Vector3 scale)
    {
        if (System.Math.Round(scale.y, 3) > 0.7 && playerPosition != System.Math.Round(player.transform.position.y, 2))
        {
            playerPosition = System.Math.Round(player.transform.position.y, 2);
            scale = scale - new Vector3(0.005f, 0.005f, 0.005f);
        }
        return scale;
    }
    /// <summary>
    /// Closes the menu but keeps the prompt, then passes the remembered object's Dialogue to the
    /// first DialogueManager found.
    /// </summary>
    public void StartDialog(){
        closeMenu();
        canOpenMenu = true;
        interactioinAlert.SetActive(true);
        FindObjectOfType<DialogueManager>().StartDialogue(interactionItem.GetComponent<Dialogue>());
    }

    /// <summary>
    /// Sets lastScene to the current scene first, because PlayerData copies it when SaveSystem
    /// builds the snapshot.
    /// </summary>
    public void SavePlayer()
    {
        lastScene = SceneManager.GetActiveScene().name;
        SaveSystem.SavePlayer(this);
    }

    /// <summary>
    /// Restores state from the save when one can be read.
    /// </summary>
    public void LoadPlayer()
    {
        PlayerData data = SaveSystem.LoadPlayer();
        if (data != null)
        {
            // If this scene has an object named after the saved scene, the player starts at that
            // object's position.
            if (GameObject.Find(data.lastScene))
            {
                Debug.Log("coming from"+data.lastScene);
                transform.position = GameObject.Find(data.lastScene).transform.position;
            }
            // The saved list replaces the empty one created in Start.
            inventory = data.inventory;
            foreach (var item in inventory)
            {
                //hat check (which should be in every scene)
                if (item == "cactusHat")
                {
                    hasCactusHat = true;
                }
                else
                {
                    // Every other saved name removes the object with that name from this scene, so
                    // objects already collected or used stay gone.
                    Destroy(GameObject.Find(item));
                }
                if (item == "deadBody")
                {
                    Debug.Log("Found the dead man");
                    FoundDeadCrew = true;
                }
                if (item == "Keys")
                {
                    hasKeys = true;
                }

            }
        }
    }
}
