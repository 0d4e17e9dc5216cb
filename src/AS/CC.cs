using UnityEngine;
using SimpleJSON;

namespace AS
{
    /// <summary>
    /// The career controller script to load the players data, to control the data for what's in the scene and display data
    /// It holds a Career instance which is it's saved data, it can create a new Career class instance is a player doesn't have a save or start a new save
    /// </summary>
    public class CC : MonoBehaviour
    {
        /// <summary>
        /// Debug variable to show the Career data in the serialized variables
        /// </summary>
        public Career debugCareer;

        /// <summary>
        /// instance of the saveload class to help haddle saving and loading
        /// </summary>
        public SaveLoad saveLoad;

        /// <summary>
        /// allow the career controller script to be called from anywhere
        /// </summary>
        public static CC Instance;

        /// <summary>
        /// The controller outlives scenes, so a second controller, made when a scene loads again,
        /// removes itself.
        /// </summary>
        private void OnEnable()
        {
            // if another controller is the instance this is a duplicate, otherwise keep it between scenes
            if (Instance != this)
            {
                Destroy(gameObject);
            }
            else
            {
                DontDestroyOnLoad(gameObject);
            }
        }

        /// <summary>
        /// Loads the latest saved career, or sends the player to team choice when there is none. If
        /// a career is already in memory, the menu continues.
        /// </summary>
        public void Setup()
        {
            // attempt to load the most recent career
            if (career == null)
            {
                
                saveLoad = new SaveLoad();

                this.saveLoad.LoadAllCareerFiles();

                // load the latest used career for the player
                if (this.saveLoad.saveFiles != null && this.saveLoad.saveFiles.Count > 0 && this.saveLoad.LoadLatestCareer() != null)
                {
                    // get the latest field from the career save data list
                    career = this.saveLoad.LoadLatestCareer();

                    // The campaign must load before the menu is told the career is ready.
                    career.LoadCampaign();

                    Debug.LogWarning("Loaded latest career: " + career.name);

                    debugCareer = career;

                    MenuSystemController.Instance.AM_CareerLoadedComplete();
                }
                else
                {
                    // there is no saved data of the players data, start the team choosing process
                    Debug.LogWarning("No saved files");
                    MenuSystemController.Instance.GoToTeamChoose();
                }
            }
            else
            {
                debugCareer = career;

                MenuSystemController.Instance.AM_Continue();
            }
        }

        #region CAREER

        /// <summary>
        /// a static field to hold the in use career between scenes
        /// </summary>
        [SerializeField]
        public static Career career = null;

        /// <summary>
        /// the campaign component for the player to track match progress through levels
        /// </summary>
        public static Campaign Campaign
        {
            get
            {
                // Throws NullReferenceException while no career exists.
                return CC.career.campaign;
            }
        }

        /// <summary>
        /// check if the player has an existing career
        /// </summary>
        /// <returns></returns>
        public bool CareerExists()
        {
            return (career != null);
        }

        /// <summary>
        /// Create a new career for the player
        /// </summary>
        public void CreateNewCareer(string name, int teamID = 49)
        {
            Debug.LogWarning("CREATE NEW CAREER");
            // get a save load instance
            if (saveLoad == null)
            {
                // Save below relies on saveLoad, so it is created here if Setup never ran.
                saveLoad = new SaveLoad();
            }

            // create a new career instance
            career = new Career(true, teamID);

            // store the name that the player typed to use in the game
            career.name = name;

            // load the campaign
            career.LoadCampaign();
            career.LoadStoreAndCatalog();

            // save the career instance
            Save();
        }

        public void DownloadFromFileJSON(string data)
        {
            Debug.Log("Start downloading JSON data");
            // Expects an object holding a "matches" array; each match name is only logged.
            var jsonData = JSON.Parse(data);
            JSONNode jsonNodes = jsonData["matches"];
            for (int i = 0; i < jsonNodes.Count; i++)
            {
                JSONNode node = jsonNodes[i];

                Debug.Log(i + ": " + (string)node["name"]);
            }
        }

        #endregion

        /// <summary>
        /// save the career data using the SaveLoad class instance held by the career controller class
        /// </summary>
        public void Save()
        {
            this.saveLoad.SaveCareer(career);
        }

        /// <summary>
        /// remove all career files from local device
        /// </summary>
        public void ResetCareer()
        {
            this.saveLoad.DeleteAllCareers();
        }

        /// <summary>
        /// instance setup
        /// </summary>
        private void Awake()
        {
            // The first controller to wake becomes the instance, and later ones leave it as it is.
            if (CC.Instance == null)
            {
                CC.Instance = this;
            }
        }
    }

}
