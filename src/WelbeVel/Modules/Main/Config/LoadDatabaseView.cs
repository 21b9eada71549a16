/*
 * Shows a loading screen that loads a database from a resource asset while a fill bar runs for a
 * fixed time. Init works out the bar's total duration, resets the bar and text, hides the start
 * button and subscribes to the container's database event. StartLoading then runs a coroutine that
 * asks the container to load, fills the bar and finally swaps the bar for the start button. The
 * database arrives separately through OnReceivedDatabase, which raises OnLoadModules whatever the
 * bar's progress.
 */
namespace WelbeVel.Modules.Main.Config
{
    using System;
    using System.Collections;
    using Data.Entities;
    using UnityEngine;
    using UnityEngine.UI;
    using WelbeVel.Modules.Core.Views;
    using WelbeVel.Modules.Objectives.Config;

    public class LoadDatabaseView : BaseView
    {
        [Header("Loading bar")]
        [SerializeField]
        private GameObject _loadingBar;

        [Header("Loading Image")]
        [SerializeField]
        private Image _loadingImage;

        [Header("Loading Text")]
        [SerializeField]
        private Text _loadingText;

        [Header("Database Loading Time")]
        [SerializeField]
        private float _LoadTimeDatabase = 3;

        [Header("Modules Loading Time")]
        [SerializeField]
        private float _LoadTimeModules = 2;

        [Header("Start Button")]
        [SerializeField]
        private GameObject _startButton;

        private DatabaseContainer _databaseContainer;
        private Database _database;

        private float _totalLoadingTime;
        private float _loadValue;

        public event Action OnLoadModules;

        internal override void Init()
        {
            base.Init();

            // With the default values of 3 and 2, the bar runs for 5 seconds, which is about 300
            // frames of Loading at 60 frames per second.
            this._totalLoadingTime = this._LoadTimeDatabase + this._LoadTimeModules;

            this.SetLoadingValue(0);
            this.SetLoadingText("Loading");
            this._startButton.SetActive(false);

            // This must run before StartLoading, because LoadDatabase uses the container this call
            // stores.
            this.GetDatabaseContainer();
        }

        internal override void CleanUp()
        {
            base.CleanUp();

            if (this._databaseContainer != null)
            {
                this._databaseContainer.OnRecievedDatabase -= this.OnReceivedDatabase;
            }
        }

        internal void GetDatabaseContainer()
        {
            // Expects an asset named DatabaseContainer under a Resources folder. An asset of
            // another type makes the cast throw, and a missing asset gives null, so the next line
            // throws.
            this._databaseContainer = (DatabaseContainer) Resources.Load("DatabaseContainer");
            this._databaseContainer.OnRecievedDatabase += this.OnReceivedDatabase;
        }

        private IEnumerator Load()
        {
            this.LoadDatabase();

            // Waits for the whole timed bar animation, so the start button appears only after the
            // full duration, even if the database arrived earlier.
            yield return StartCoroutine(Loading());

            this.DoneLoading();
        }

        private IEnumerator Loading()
        {
            while (this._loadValue < this._totalLoadingTime)
            {
                // _loadValue adds up elapsed seconds. The loop ends on the first frame it reaches
                // the total, after that frame's fill has been set.
                this._loadValue += Time.deltaTime;

                var progress = new Progress(0, this._totalLoadingTime, this._loadValue);
                this.SetLoadingValue(progress.ProgressValue);

                // Yielding null resumes the loop on the next frame, so the bar advances once per
                // frame.
                yield return null;
            }
        }

        internal void StartLoading()
        {
            StartCoroutine(this.Load());
        }

        private void LoadDatabase()
        {
            this._databaseContainer.Instantiation();
        }

        private void LoadModules()
        {
            this.OnLoadModules?.Invoke();
        }

        private void DoneLoading()
        {
            if (this._loadingBar != null)
            {
                this._loadingBar.SetActive(false);
            }

            if (this._startButton != null)
            {
                this._startButton.SetActive(true);
            }
        }

        private void SetLoadingText(string text)
        {
            if (this._loadingText == null)
            {
                throw new ArgumentNullException("_loadingText");
            }

            this._loadingText.text = text;
        }

        private void SetLoadingValue(float value)
        {
            if (this._loadingImage == null)
            {
                throw new ArgumentNullException("_loadingImage");
            }

            this._loadingImage.fillAmount = value;
        }

        private void OnReceivedDatabase(Database database)
        {
            if (database == null)
            {
                throw new ArgumentNullException("database");
            }

            this._database = database;

            // A database that arrives before the container reports it cached throws here, so
            // OnLoadModules is never raised.
            if (!this._databaseContainer.IsDatabaseCached())
            {
                throw new NullReferenceException("Database is loaded but not cached.");
            }

            this.LoadModules();
        }
    }
}
