#region Using Statements
using System;
using System.Xml.Serialization;
using System.IO.IsolatedStorage;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;
#endregion


namespace _3D_Platformer
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        //Fonts for printing strings
        public SpriteFont spriteFont;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        //Used for pausing the game
        private GameState newGameState = GameState.Loading;

        //Stores which state the game is in
        private GameState gameState = GameState.Title;

        //Fades between game states
        private byte fadeAlpha = 255;
        /// <summary>
        /// Fade step per Update in alpha units out of 255.
        /// </summary>
        private static byte FADE_SPEED = 10;
        private Texture2D fadeTexture;
        private Texture2D HUD;
        private bool fading = false;

        //Stores the current level
        private Level currentLevel;
        private Level newLevel;

        //used to prevent warping and multiple updates
        private int updateCount = 0;
        private int drawCount = 0;

        //Content managers for level assets
        public ContentManager levelContent;

        public EntityFactory factory;
        public CommonAssets CommonAssets;

        /// <summary>
        /// One shared generator, so separate callers do not get repeated sequences from instances
        /// seeded at the same time.
        /// </summary>
        public static System.Random randomNumber = new System.Random();

        //Gravitational Constant
        public static Vector3 GRAVITY = new Vector3(0, -3.14f, 0);

        //Player
        public static Player Player;
        public static MyCamera Camera;
        public static PlayerIndex controllingPlayer = PlayerIndex.One;

        //Save game object
        public SaveGame saveGame;

        //To know the current level status
        public float[,] goldTimes = new float[4, 5] { { 26000, 28000, 28000, 30000, 40000 },
        { 35000, 40000, 25000, 29000, 35000 },
        { 33000, 29000, 31000, 39000, 35000 },
        { 34000, 51000, 54000, 45000, 48000 }};
        public float[,] silverTimes = new float[4, 5] { { 40000, 42000, 44000, 45000, 60000 },
        { 52000, 60000, 42000, 45000, 50000 },
        { 50000, 45000, 48000, 60000, 60000 },
        { 52000, 75000, 80000, 60000, 80000 }};
        public float[,] bestTimes = new float[4, 5];
        /// <summary>
        /// The first stage of every world starts unlocked (1). refreshLevelStatus rewrites the rest
        /// from bestTimes.
        /// </summary>
        public float[,] levelStatus = new float[4, 5] { { 1, 0, 0, 0, 0 },
        { 1, 0, 0, 0, 0 },
        { 1, 0, 0, 0, 0 },
        { 1, 0, 0, 0, 0 }};

        //Level stopwatch
        public float levelTimer=0;
        public bool ShowHUD = true;

        public bool InvertedCamera = true;

        private Screen_Defeat DefeatScreen;
        private Screen_Loading LoadScreen;
        private Screen_Playing PlayingScreen;
        public Screen_LSelect LSelectScreen;
        public Screen_Victory VictoryScreen;
        public Screen_Title TitleScreen;
        public Screen_Pause PauseScreen;

        private struct DirectionalLight
        {
            public Vector2 rotation;
            public Vector3 direction;
            public Vector4 color;
        }

        private struct Material
        {
            public Effect effect;
            public Vector4 ambient;
            public Vector4 diffuse;
        }

        //normal entity shading
        private Effect effect;
        //shadow shading
        private Effect shadowEffect;
        //animated entity shading
        private Effect animatedEffect;

        public Skybox Skybox;

        //shadow mapping
        private ShadowMap shadowMap;
        private Material material;
        private DirectionalLight light;
        private Model shadowSphere;

        //audio player
        public AudioManager audioManager;
        private Cue currentMusic=null;


        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            levelContent = new ContentManager(Services);
            levelContent.RootDirectory = "Content";
            // 1280x720 matches the full-screen rectangle the fade overlay is drawn into.
            graphics.PreferredBackBufferHeight = 720;
            graphics.PreferredBackBufferWidth = 1280;
            // Shader model 2.0 is the minimum the loaded effects are run against.
            graphics.GraphicsProfile = GraphicsProfile.Reach;
            graphics.IsFullScreen = true;
            saveGame = new SaveGame(this);
            audioManager = new AudioManager();
            // Guide calls such as the marketplace and sign-in in purchaseGame go through gamer
            // services.
            Components.Add(new GamerServicesComponent(this));
        }


        #region Game State Methods
        /// <summary>
        /// Sets and Gets the current GameState
        /// </summary>
        public GameState GameState
        {
            get { return gameState; }
            set
            {
                // Entering Loading installs the level queued by playLevel. Playing, Pause and
                // Defeat keep the current level. Every other state clears it, which unloads level
                // content.
                if (value == GameState.Loading)
                    CurrentLevel = newLevel;
                //Remove this level reset for playing, pause, or defeat.
                else if (!(value == GameState.Playing || value == GameState.Pause || value == GameState.Defeat))
                    CurrentLevel = null;

                if (value == GameState.LevelSelect)
                {
                    LSelectScreen.refreshed = false;
                    setMusic("m_title");
                }

                if (value == GameState.Victory)
                {
                    VictoryScreen.getNewBG();
                    setMusic("Silence");
                }

                // The field is assigned last, so the side effects above run while gameState still
                // holds the previous state.
                gameState = value;
            }
        }
        #endregion

        #region Level Methods
        /// <summary>
        /// Sets the current level, and resets the level if already exists.
        /// </summary>
        public Level CurrentLevel
        {
            get { return currentLevel; }
            set
            {
                // If we have switched back to the same level then we must
                // just reset the existing one rather than loading it again.
                if (currentLevel == value && value != null)
                    resetLevel();

                // If this is a new level, then it must be loaded.
                else
                {
                    // Entities are cleared before levelContent is unloaded, so no entity is left
                    // holding assets that were just released.
                    EntityFactory.Entities.Clear();
                    levelContent.Unload();
                    currentLevel = value;
                    //Load Player assets
                    Player.Reset();
                }
            }
        }
        #endregion

        //Fade Bool
        public bool Fading
        {
            get { return fading; }
        }

        //Shadow Map Methods
        private void CreateShadowMap(Entity3D entity3D)
        {
            Matrix[] boneTransforms = new Matrix[entity3D.Model.Bones.Count];
            entity3D.Model.CopyAbsoluteBoneTransformsTo(boneTransforms);

            // Render all models into the shadow map
            shadowMap.Begin(GraphicsDevice);
            // Only the first mesh's parent bone is used for placement.
            shadowMap.Draw(entity3D.Model, boneTransforms[entity3D.Model.Meshes[0].ParentBone.Index] * Matrix.CreateRotationY(0) * Matrix.CreateTranslation(entity3D.Position));
            shadowMap.End();
        }

        //Shadow for levels
        private void CreateShadowMap(Model model)
        {
            // Culling is off so both faces write depth into the shadow map. It is restored to
            // counter-clockwise culling afterwards for the normal draws.
            GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            // Render all models into the shadow map
            shadowMap.Begin(GraphicsDevice);
            // The shadow sphere is placed at the player, so it casts the player's shadow.
            shadowMap.Draw(model, Matrix.CreateTranslation(Player.Position));
            shadowMap.End();
            GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
        }
        //Creates the shadow map, direction from which the shadows are cast
        private void UpdateLight()
        {
            Quaternion currentRotation = Quaternion.Identity;
            Quaternion yawRotation = Quaternion.Identity;
            //Create some handy variables
            float yaw = MathHelper.ToRadians(light.rotation.Y);
            float pitch = MathHelper.ToRadians(light.rotation.X);

            //Build the rotation
            if (yaw != 0)
            {
                yawRotation = Quaternion.CreateFromAxisAngle(Vector3.UnitY, yaw);
                Quaternion.Concatenate(ref yawRotation, ref currentRotation, out currentRotation);
            }
            if (pitch != 0)
            {
                yawRotation = Quaternion.CreateFromAxisAngle(Vector3.UnitX, pitch);
                Quaternion.Concatenate(ref currentRotation, ref yawRotation, out currentRotation);
            }

            //Apply it to the sun
            light.direction = Vector3.Transform(light.direction, currentRotation);
            light.direction.Normalize();

            //Directional Light
            light.direction = new Vector3(1f , -100, 1f);
            light.direction.Normalize();
        }
        //Updates the shadow map
        private void UpdateShadowMap()
        {
            Matrix sceneViewProjection = Camera.viewMatrix * Camera.projectionMatrix;

            //Directional lighting view
            Matrix lightView = Matrix.CreateLookAt(Player.Position + new Vector3(10, 100, 10), Player.Position - new Vector3(10, 100, 10), Vector3.Up);

            // A 45 degree square frustum from 1 to 2000 units bounds what can receive shadows.
            Matrix lightProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), 1.0f /*View Ratio*/, 1.0f, 2000.0f);
            // The light's view-projection replaces the camera one before it is handed to the
            // shadow map.
            sceneViewProjection = lightView * lightProjection;

            // The shadow map contains the scene as viewed from the light
            shadowMap.Update(light.direction, sceneViewProjection);
        }

        //Music
        #region Music Methods
        /// <summary>
        /// Sets and Gets the CurrentMusic to be played when in levels.
        /// </summary>
        public Cue CurrentMusic
        {
            get { return currentMusic; }
            set
            {
                Cue oldMusic;
                //If no music is given, play silence
                if (value == null)
                {
                    // The previous cue is kept until the new one is playing, then disposed.
                    if (currentMusic != null) oldMusic = currentMusic; else oldMusic = null;

                    // A null assignment switches to the "Silence" cue rather than leaving no cue
                    // at all.
                    currentMusic = audioManager.soundBank.GetCue("Silence");

                    //Play it
                    currentMusic.Play();
                    if (oldMusic != null) { oldMusic.Stop(AudioStopOptions.Immediate); oldMusic.Dispose(); }
                }
                //Music has already been set to this track
                else if (currentMusic == value)
                {
                    // Assigning the same cue again neither restarts nor disposes it.
                    return;
                }
                else
                {
                    if (currentMusic != null) oldMusic = currentMusic; else oldMusic = null;
                    //Set current music to value
                    currentMusic = value;

                    //Play current music
                    currentMusic.Play();
                    if (oldMusic != null) { oldMusic.Stop(AudioStopOptions.Immediate); oldMusic.Dispose(); }
                }
            }
        }

        /// <summary>
        /// Sets the CurrentMusic based on string,
        /// plays silence if no music track is given or no music is playing yet.
        /// same as above code, but in string form.
        /// </summary>
        /// <param name="trackName"></param>
        public void setMusic(string trackName)
        {
            // Until some cue exists, any request, including a named track, falls through to
            // "Silence". After that, names are compared, so the same track does not restart.
            if (trackName != null && currentMusic != null)
            {
                if (trackName == currentMusic.Name)
                {
                    //Current music is trackname already, no change
                    return;
                }
                else
                {
                    // Each track change fetches a fresh cue, and the CurrentMusic setter disposes
                    // the old one.
                    CurrentMusic = audioManager.soundBank.GetCue(trackName);
                }
            }
            //No track name, music none
            else
            {
                CurrentMusic = audioManager.soundBank.GetCue("Silence");
            }
        }

        #endregion
        #region Sound effect methods
        #region Music Methods
        /// <summary>
        /// Play sound effect
        /// </summary>
        /// <param name="soundName"></param>
        public void playSound(string soundName)
        {
            //generate sound cue to play
            Cue sound = audioManager.soundBank.GetCue(soundName);
            // Each call plays its own new cue, so overlapping sounds do not cut each other off.
            sound.Play();
        }
        #endregion

        #endregion


        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            DefeatScreen = new Screen_Defeat(this);
            LoadScreen = new Screen_Loading(this);
            LSelectScreen = new Screen_LSelect(this);
            PlayingScreen = new Screen_Playing(this);
            TitleScreen = new Screen_Title(this);
            VictoryScreen = new Screen_Victory(this);
            PauseScreen = new Screen_Pause(this);

            //defaultLevel must be created before base.initialize.
            //Initializes the first level. for switching test purposes.
            newLevel = new Level1_2(this);

            base.Initialize();

            // Initializes the camera.
            Camera = new MyCamera(80, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight, 1, 20000, this);

            shadowMap = new ShadowMap(GraphicsDevice, Content);
            // The depth bias is added to stored depth so surfaces do not shadow themselves.
            shadowMap.DepthBias = 5.0f;

            material.ambient = new Vector4(0.5f, 0.5f, 0.5f, 1);
            material.diffuse = new Vector4(0.6f, 0.6f, 0.6f, 1);
            // A nearly vertical sun. The tiny x and z offsets keep the direction from being
            // exactly parallel to Up.
            light.direction = new Vector3(0.001f, -100, 0.001f);
            light.direction.Normalize();
            light.color = new Vector4(1, 1, 1, 1);
            light.rotation = Vector2.Zero;
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //Load the fonts.
            spriteFont = Content.Load<SpriteFont>("BorisBlackBloxx");

            //Load the fadescreen texture.
            fadeTexture = Content.Load<Texture2D>("Menus/fade");

            // Load the HUD texture
            HUD = Content.Load<Texture2D>("Menus/hud");

            //Load rimlight effect
            effect = Content.Load<Effect>("Shaders\\RimLight");

            //Load animated rimlight effect.
            animatedEffect = Content.Load<Effect>("Shaders\\SkinnedRimLight");

            //Initialize the Entity3D Factory singleton.
            factory = EntityFactory.getInstance(this);

            // Load the tiles in the content manager.
            this.CommonAssets = new CommonAssets(this);

            //Initialize the Player
            Player = factory.makeTestPlayer(new Vector3(0f, 0f, 0f));

            // Load the shadow map effects
            shadowEffect = Content.Load<Effect>("Shaders\\Lambert");
            material.effect = Content.Load<Effect>("Shaders\\Lambert");
            shadowSphere = Content.Load<Model>("Models/shadowSphere");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            //nothing to unload
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            //If the game has updated more than it has drawn, we need to wait until the draw phase catches up.
            if (updateCount > drawCount)
                return;
            // Update may run only one step ahead of Draw. Once it is ahead it returns early, so
            // game logic never advances twice between two frames that are actually drawn.
            updateCount = updateCount + 1;
            // This keeps both counters bounded. Resetting to 1 and 0 keeps Update exactly one step
            // ahead, so the next Update still waits for a Draw.
            if (updateCount > 5000)
            {
                updateCount = 1;
                drawCount = 0;
            }

            audioManager.customUpdate(gameTime, Camera);

            //Code to pretty fade the fade screen in and out.
            if (fading)
            {
                // The sum is checked as an int before it is added, because fadeAlpha is a byte and
                // would wrap past 255. With FADE_SPEED 10 starting from 0, alpha reaches 250 after
                // 25 steps, and the next step (260) snaps it to 255.
                if (fadeAlpha + FADE_SPEED < 255)
                    fadeAlpha += FADE_SPEED;
                else
                {
                    fadeAlpha = 255;
                    // The state switches only when the screen is fully covered, so the setter's
                    // level loading or unloading happens behind an opaque fade.
                    GameState = newGameState;
                    fading = false;
                }
            }
            else
            {
                if (fadeAlpha != 0)
                {
                    // The same guard applies going down. For example, 5 - 10 would wrap the byte,
                    // so alpha snaps to 0 instead.
                    if (fadeAlpha - FADE_SPEED > 0)
                        fadeAlpha -= FADE_SPEED;
                    else
                        fadeAlpha = 0;
                }
            }

            //Update for the Menus
            if (GameState == GameState.Title)
            {
                TitleScreen.customUpdate(gameTime);
            }
            else if (GameState == GameState.LevelSelect)
            {
                LSelectScreen.customUpdate(gameTime);
            }

            else if (GameState == GameState.Pause)
            {
                PauseScreen.customUpdate(gameTime);
            }
            else if (GameState == GameState.Loading)
            {
                LoadScreen.customUpdate(gameTime);
            }
            //Update for playing the game
            else if (GameState == GameState.Playing)
            {
                //If the game isn't loading a new level, update the timer
                if (!fading)
                    levelTimer = levelTimer + gameTime.ElapsedGameTime.Milliseconds;
                //Update the Entity3D's
                foreach (Entity3D item in EntityFactory.Entities)
                {
                    //Only back activation entities need this...
                    if (item.Alive)
                        item.customUpdate(gameTime);
                }
                //Update the player
                Player.customUpdate(gameTime);
                //Update the camera
                Camera.customUpdate(gameTime);
                //Update the lighting
                UpdateLight();
                // The shadow map is updated after the player and camera move, so shadows match
                // this frame's positions.
                UpdateShadowMap();

                // While the screen is still fading back in after a state change, the camera is
                // held at its reset position.
                if (fadeAlpha != 0)
                    if (!fading)
                        Camera.Reset();
            }
            else if (GameState == GameState.Victory)
            {
                VictoryScreen.customUpdate(gameTime);
            }
            else if (GameState == GameState.Defeat)
            {
                DefeatScreen.customUpdate(gameTime);
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            drawCount = drawCount + 1;
            GraphicsDevice.Clear(Color.Black);

            // If the game is fading, don't bother drawing the GameState, only the fade
            if (fadeAlpha == 255)
            {
                //Fade is going on, do nothing
            }
            //Draw for Menus
            else if (GameState == GameState.Title)
            {
                TitleScreen.customDraw(spriteBatch);
            }
            else if (GameState == GameState.LevelSelect)
            {
                LSelectScreen.customDraw(spriteBatch);
            }
            else if (GameState == GameState.Pause)
            {
                PauseScreen.customDraw(spriteBatch);
            }
            else if (GameState == GameState.Loading)
            {
                LoadScreen.customDraw(spriteBatch);
            }
            //Draws the playing gamestate
            else if (GameState == GameState.Playing)
            {
                //If the camera or player aren't ready to be drawn, don't draw anything.
                if (Camera == null || Player == null)
                    return;

                //Render the shadow sphere into the shadow map
                CreateShadowMap(shadowSphere);

                // Draw Skybox if level has one, get the selected camera
                if (Skybox != null)
                    Skybox.Draw(Camera.viewMatrix, Camera.projectionMatrix, Camera.Position);

                // Draw the player.
                DrawAnimatedModelWithEffect(Player);

                //Draw each entity
                foreach (Entity3D item in EntityFactory.Entities)
                {
                    //Only draw living items
                    if (item.Alive)
                    {
                        // Opaque entities are drawn first and translucent ones afterwards, so
                        // blended surfaces composite over geometry that is already drawn.
                        if (item.Opacity == 1.0f)
                        {
                            //Check for shadow
                            if (!item.Shadowed) DrawModelWithEffect(item);
                            else DrawModelWithShadow(item);
                        }
                    }
                }
                //Draw each entity that has opacity
                foreach (Entity3D item in EntityFactory.Entities)
                {
                    //Only draw living Entities
                    if (item.Alive)
                    {
                        if (item.Opacity < 1.0f)
                        {
                            //Check for shadow
                            if (!item.Shadowed) DrawModelWithEffect(item);
                            else DrawModelWithShadow(item);
                        }
                    }
                }

                if (ShowHUD)
                {
                    //Draw the HUD in front of everything else using spritebatch
                    spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);
                    // The HUD is drawn last in the playing state, so it stays in front of the 3D
                    // scene.
                    spriteBatch.Draw(HUD, new Vector2(0, -20), new Color(Color.White, 192));
                    // The same time is drawn 2 px up-left in translucent black first, giving the
                    // white text a drop shadow.
                    spriteBatch.DrawString(spriteFont, convertMillisecondsToTime(levelTimer), new Vector2(498, 68), new Color(Color.Black, 160));
                    spriteBatch.DrawString(spriteFont, convertMillisecondsToTime(levelTimer), new Vector2(500, 70), Color.White);
                    spriteBatch.End();
                }
            }
            else if (GameState == GameState.Victory)
            {
                VictoryScreen.customDraw(spriteBatch);
            }
            else if (GameState == GameState.Defeat)
            {
                DefeatScreen.customDraw(spriteBatch);
            }

            //If the fadeAlpha isn't 0 (totally clear), draw the fadescreen.
            if (fadeAlpha != 0)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);
                // The overlay is drawn after every state, so it covers whatever was drawn,
                // including menus.
                spriteBatch.Draw(fadeTexture, new Rectangle(0, 0, 1280, 720), new Color(Color.White, fadeAlpha));
                spriteBatch.End();
            }

            base.Draw(gameTime);
        }

        public string convertMillisecondsToTime(float milliseconds)
        {
            // Values of 30 minutes (1800000 ms) or more are shown at that cap.
            if (milliseconds >= 1800000)
            {
                return "30:00:000";
            }
            //If timer hasn't started yet
            else if (milliseconds <= 1)
            {
                return "--:--:--";
            }
            else
            {
                // Worked example: 83456 ms gives 1 minute, remainder 23456, 23 seconds and 456 ms,
                // which prints "01:23:456".
                int minuteCount = (int)(milliseconds / 60000);
                int remMS = (int)(milliseconds % 60000);
                int secondsCount = remMS / 1000;
                int msCount = remMS % 1000;

                string minutes, seconds, mscnds;


                if (minuteCount < 10)
                    minutes = "0" + minuteCount;
                else
                    minutes = minuteCount.ToString();

                if (secondsCount < 10)
                    seconds = "0" + secondsCount;
                else
                    seconds = secondsCount.ToString();

                // Milliseconds are padded to three digits, so 7 becomes "007" and 45 becomes
                // "045".
                if (msCount < 10)
                {
                    mscnds = "00" + msCount;
                }
                else if (msCount < 100)
                    mscnds = "0" + msCount;
                else
                    mscnds = msCount.ToString();

                return minutes + ":" + seconds + ":" + mscnds;
            }
        }

        public void changeGameState(GameState xGameState)
        {
            // Requesting the current state again starts no fade. Otherwise the actual change waits
            // until the fade reaches 255.
            if (xGameState != GameState)
            {
                this.fading = true;
                this.newGameState = xGameState;
            }
        }

        public void pauseGame(GamePadState xGamePadState)
        {
            changeGameState(GameState.Pause);
            PauseScreen.previousGamePadState = xGamePadState;
            // Alpha starts at 255, so the next Update completes the fade at once and enters Pause
            // without a gradual fade-out.
            fadeAlpha = 255;
        }


        public void unpauseGame()
        {
            // The field is set directly, skipping the setter, so the level is neither reset nor
            // unloaded and the music stays unchanged.
            gameState = GameState.Playing;
            fading = false;
            fadeAlpha = 0;
        }

        /// <summary>
        /// world and level are zero-based. Any world above 2 maps to world 4, and any level above 3
        /// maps to stage 5.
        /// </summary>
        public void playLevel(int world, int level)
        {
            if (world == 0)
            {
                if (level == 0)
                    newLevel = new Level1_1(this);
                else if (level == 1)
                    newLevel = new Level1_2(this);
                else if (level == 2)
                    newLevel = new Level1_3(this);
                else if (level == 3)
                    newLevel = new Level1_4(this);
                else
                    newLevel = new Level1_5(this);
            }
            else if (world == 1)
            {
                if (level == 0)
                    newLevel = new Level2_1(this);
                else if (level == 1)
                    newLevel = new Level2_2(this);
                else if (level == 2)
                    newLevel = new Level2_3(this);
                else if (level == 3)
                    newLevel = new Level2_4(this);
                else
                    newLevel = new Level2_5(this);
            }
            else if (world == 2)
            {
                if (level == 0)
                    newLevel = new Level3_1(this);
                else if (level == 1)
                    newLevel = new Level3_2(this);
                else if (level == 2)
                    newLevel = new Level3_3(this);
                else if (level == 3)
                    newLevel = new Level3_4(this);
                else
                    newLevel = new Level3_5(this);
            }
            else
            {
                if (level == 0)
                    newLevel = new Level4_1(this);
                else if (level == 1)
                    newLevel = new Level4_2(this);
                else if (level == 2)
                    newLevel = new Level4_3(this);
                else if (level == 3)
                    newLevel = new Level4_4(this);
                else
                    newLevel = new Level4_5(this);
            }
            fading = true;
            // The level is only queued here. It becomes current when the fade finishes and the
            // state becomes Loading.
            newGameState = GameState.Loading; 
            // The timer restarts before the new level shows, so fade time is not counted.
            levelTimer = 0.0f;
            setMusic(newLevel.levelMusic);
        }

        public void resetLevel()
        {
            // The screen is covered so the reset itself is not visible.
            fadeAlpha = 255;
            //Reset entities
            foreach (Entity3D item in EntityFactory.Entities)
            {
                item.Reset();
            }
            //Reset player to start position.
            Player.Teleport(CurrentLevel.startPosition);
            levelTimer = 0.0f;

            Camera.Reset();
            Player.Reset();
        }

        /// <summary>
        /// Looks at the saved time for each stage and determines what to display.
        /// </summary>
        public void refreshLevelStatus()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    // Status codes: 0 locked, 1 unlocked or completed, 2 mime, 3 silver, 4 gold.
                    // Best times are in milliseconds, the same unit as levelTimer. A stage with no
                    // time keeps its own status and only locks the stage after it.
                    if (bestTimes[i, j] <= 0)
                    {
                        //status "unplayed"
                        //Lock next stage
                        if (j < 4)
                            levelStatus[i, j + 1] = 0;
                    }
                    else
                    {
                        //Check if times are gold
                        if (bestTimes[i, j] <= goldTimes[i, j])
                        {
                            //status gold
                            levelStatus[i, j] = 4;
                            //Unlock next stage
                            if (j < 4)
                                levelStatus[i, j + 1] = 1;
                        }
                        //Check if times are silver
                        else if (bestTimes[i, j] <= silverTimes[i, j])
                        {
                            //status silver
                            levelStatus[i, j] = 3;
                            //Unlock next stage
                            if (j < 4)
                                levelStatus[i, j + 1] = 1;
                        }
                        //Check if times are mime
                        else if (bestTimes[i, j] > 500)
                        {
                            //status mime
                            levelStatus[i, j] = 2;
                            //Unlock next stage
                            if (j < 4)
                                levelStatus[i, j + 1] = 1;
                        }
                        //Times are completed elsewise
                        else
                        {
                            //status completed
                            levelStatus[i, j] = 1;
                            //Lock next stage
                            if (j < 4)
                                levelStatus[i, j + 1] = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks at the saved time for each stage and determines what to display.
        /// Unlocks stages for all puzzles completed.
        /// </summary>
        public void OLDrefreshLevelStatus()
        {
            int numCompleted = 0;
            for (int i = 0; i < 5; i++)
            {
                if (i == 4)
                {
                    //check for all puzzles completed, only if 24 or more
                    if (numCompleted >= 24)
                        levelStatus[4, 0] = 1;
                    else
                        levelStatus[4, 0] = 0;
                }
                for (int j = 0; j < 6; j++)
                {
                    if (bestTimes[i, j] <= 0)
                    {
                        //status "unplayed"
                        if (j < 5)
                            levelStatus[i, j + 1] = 0;
                    }
                    else
                    {
                        //Check if times are gold
                        if (bestTimes[i, j] <= goldTimes[i, j])
                        {
                            //status gold
                            levelStatus[i, j] = 4;
                            //Unlock next stage
                            if (j < 5)
                                levelStatus[i, j + 1] = 1;
                        }
                        //Check if times are silver
                        else if (bestTimes[i, j] <= silverTimes[i, j])
                        {
                            //status silver
                            levelStatus[i, j] = 3;
                            //Unlock next stage
                            if (j < 5)
                                levelStatus[i, j + 1] = 1;
                        }
                        //Check if times are mime
                        else if (bestTimes[i, j] > 500)
                        {
                            //status mime
                            levelStatus[i, j] = 2;
                            //Unlock next stage
                            if (j < 5)
                                levelStatus[i, j + 1] = 1;
                        }
                        //Times are completed elsewise
                        else
                        {
                            //status completed
                            levelStatus[i, j] = 1;
                            //Lock next stage
                            if (j < 5)
                                levelStatus[i, j + 1] = 0;
                        }
                        numCompleted++;
                    }
                }
            }
        }

        public void purchaseGame()
        {
            try
            {
                // Show the marketplace for the controlling player.
                Guide.ShowMarketplace(controllingPlayer);
            }
            catch (GamerPrivilegeException)
            {
                // This account is set to disallow deep links to the marketplace.
                // Prompt to enable deep links.
                Guide.ShowSignIn(1 /*max player limit*/, true);
            }
        }


        private void DrawModel(Entity3D entity3D)
        {
            Matrix[] boneTransforms = new Matrix[entity3D.Model.Bones.Count];
            entity3D.Model.CopyAbsoluteBoneTransformsTo(boneTransforms);
            foreach (ModelMesh mesh in entity3D.Model.Meshes)
            {
                foreach (BasicEffect eff in mesh.Effects)
                {
                    eff.EnableDefaultLighting();
                    // The model is placed by translation only; no rotation is applied here.
                    eff.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationY(0) * Matrix.CreateTranslation(entity3D.Position);
                    eff.View = Camera.viewMatrix;
                    eff.Projection = Camera.projectionMatrix;
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// This function draws the 3D Models with rim lighting.
        /// Other then the rimlighting, it is identical to the DrawModel function.
        /// </summary>
        /// <param name="entity3D">Entity whose model is drawn</param>
        private void DrawModelWithEffect(Entity3D entity3D)
        {
            Matrix[] boneTransforms = new Matrix[entity3D.Model.Bones.Count];
            entity3D.Model.CopyAbsoluteBoneTransformsTo(boneTransforms);

            // Per-frame camera and rim parameters are set once. Only World changes per mesh.
            effect.Parameters["View"].SetValue(Camera.viewMatrix);
            effect.Parameters["ViewI"].SetValue(Matrix.Invert(Camera.viewMatrix));
            effect.Parameters["Projection"].SetValue(Camera.projectionMatrix);
            effect.Parameters["Texture"].SetValue(entity3D.Texture);
            // Rim lighting applies between 0.6 and 1.0 at 0.75 strength. The rim colour comes from
            // the level, so a level must be current when entities are drawn.
            effect.Parameters["Rim_Start"].SetValue(0.6f);
            effect.Parameters["Rim_End"].SetValue(1.0f);
            effect.Parameters["Rim_Multiplier"].SetValue(0.75f);
            effect.Parameters["Rim_Color"].SetValue(CurrentLevel.RimLightColour.ToVector4());
            effect.Parameters["Opacity"].SetValue(entity3D.Opacity);

            foreach (ModelMesh mesh in entity3D.Model.Meshes)
            {
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    // Each part is switched to the rim effect before drawing, replacing whatever
                    // effect it had.
                    part.Effect = effect;
                    effect.Parameters["World"].SetValue(boneTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationY(entity3D.rotationY) 
                        * Matrix.CreateRotationZ(entity3D.rotationZ) * Matrix.CreateTranslation(entity3D.Position));
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// This function draws the 3D models with shading and textures
        /// </summary>
        /// <param name="entity3D">Entity whose model is drawn</param>
        private void DrawModelWithShadow(Entity3D entity3D)
        {
            Matrix[] boneTransforms = new Matrix[entity3D.Model.Bones.Count];
            entity3D.Model.CopyAbsoluteBoneTransformsTo(boneTransforms);

            foreach (ModelMesh mesh in entity3D.Model.Meshes)
            {
                // The shadow effect is installed on every part first, so mesh.Effects below yields
                // that effect.
                foreach (ModelMeshPart part in mesh.MeshParts)
                    part.Effect = shadowEffect;

                foreach (Effect currentEffect in mesh.Effects)
                {

                    // LambertWithShadows samples shadowMap using the light projection and bias
                    // from this frame.
                    currentEffect.CurrentTechnique = currentEffect.Techniques["LambertWithShadows"];
                    currentEffect.Parameters["lightViewProjection"].SetValue(shadowMap.LightViewProjectionMatrix);
                    currentEffect.Parameters["textureScaleBias"].SetValue(shadowMap.TextureScaleBiasMatrix);
                    currentEffect.Parameters["depthBias"].SetValue(shadowMap.DepthBias);
                    currentEffect.Parameters["shadowMap"].SetValue(shadowMap.ShadowMapTexture);
                    currentEffect.Parameters["world"].SetValue(boneTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationY(entity3D.rotationY) *
                        Matrix.CreateRotationZ(entity3D.rotationZ) * Matrix.CreateTranslation(entity3D.Position));
                    currentEffect.Parameters["view"].SetValue(Camera.viewMatrix);
                    currentEffect.Parameters["viewI"].SetValue(Matrix.Invert(Camera.viewMatrix));
                    currentEffect.Parameters["projection"].SetValue(Camera.projectionMatrix);
                    currentEffect.Parameters["colorMap"].SetValue(entity3D.Texture);
                    currentEffect.Parameters["Rim_Start"].SetValue(0.6f);
                    currentEffect.Parameters["Rim_End"].SetValue(1.0f);
                    currentEffect.Parameters["Rim_Multiplier"].SetValue(0.75f);
                    currentEffect.Parameters["Rim_Color"].SetValue(CurrentLevel.RimLightColour.ToVector4());
                    currentEffect.Parameters["Opacity"].SetValue(entity3D.Opacity);
                    // Parameter changes are committed before the mesh is drawn.
                }
                mesh.Draw();
            }
        }


        /// <summary>
        /// This function draws the animated 3D Models with rim lighting.
        /// Other then the rimlighting, it is identical to the DrawModel function.
        /// </summary>
        /// <param name="entity3D">Animated entity whose model is drawn</param>
        private void DrawAnimatedModelWithEffect(AnimatedEntity3D entity3D)
        {
            Matrix[] boneTransforms = new Matrix[entity3D.Model.Bones.Count];
            entity3D.Model.CopyAbsoluteBoneTransformsTo(boneTransforms);
            // Skin transforms come from the animation player's current pose.
            Matrix[] animation = entity3D.AnimationPlayer.GetSkinTransforms();


            animatedEffect.Parameters["Bones"].SetValue(animation);
            animatedEffect.Parameters["View"].SetValue(Camera.viewMatrix);
            animatedEffect.Parameters["ViewI"].SetValue(Matrix.Invert(Camera.viewMatrix));
            animatedEffect.Parameters["Projection"].SetValue(Camera.projectionMatrix);
            animatedEffect.Parameters["Texture"].SetValue(entity3D.Texture);
            // The rim starts at 0.4 here, wider than the 0.6 used for static models.
            animatedEffect.Parameters["Rim_Start"].SetValue(0.4f);
            animatedEffect.Parameters["Rim_End"].SetValue(1.0f);
            animatedEffect.Parameters["Rim_Multiplier"].SetValue(0.75f);
            animatedEffect.Parameters["Rim_Color"].SetValue(CurrentLevel.RimLightColour.ToVector4());


            foreach (ModelMesh mesh in entity3D.Model.Meshes)
            {
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    part.Effect = animatedEffect;
                    effect.Parameters["World"].SetValue(boneTransforms[mesh.ParentBone.Index] * Matrix.CreateRotationY(entity3D.rotationY) * Matrix.CreateTranslation(entity3D.Position));
                }
                mesh.Draw();
            }
        }

    }
}
