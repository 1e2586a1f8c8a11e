using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;

namespace _3D_Platformer
{
    /// <summary>
    /// Keeps the best times in isolated storage: one WorldData per world, serialized as XML.
    /// </summary>
    public class SaveGame
    {
        private const string FILE_NAME = "savegame.xml";

        private Game1 game;
        private XmlSerializer serializer = new XmlSerializer(typeof(WorldData[]));

        public SaveGame(Game1 game)
        {
            this.game = game;
        }

        /// <summary>
        /// Reads the best times into game.bestTimes (all zero when nothing is saved yet) and then
        /// tells the title screen it may go on.
        /// </summary>
        public void Load()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                if (storage.FileExists(FILE_NAME))
                {
                    WorldData[] worlds;
                    using (IsolatedStorageFileStream stream = storage.OpenFile(FILE_NAME, FileMode.Open, FileAccess.Read))
                        worlds = (WorldData[])serializer.Deserialize(stream);

                    for (int world = 0; world < 4; world++)
                        for (int stage = 0; stage < 5; stage++)
                            game.bestTimes[world, stage] = worlds[world].times[stage];
                }
            }
            game.TitleScreen.allDone = true;
        }

        public void Save()
        {
            WorldData[] worlds = new WorldData[4];
            for (int world = 0; world < 4; world++)
            {
                worlds[world] = new WorldData();
                for (int stage = 0; stage < 5; stage++)
                    worlds[world].times[stage] = game.bestTimes[world, stage];
            }

            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForAssembly())
            using (IsolatedStorageFileStream stream = storage.OpenFile(FILE_NAME, FileMode.Create, FileAccess.Write))
                serializer.Serialize(stream, worlds);
        }
    }
}
