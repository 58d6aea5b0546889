/*
 * The shape of a level file as read by JsonConvert in GameLogicManager.Start. Clear empties the
 * five lists but leaves resources and stars_time as they are.
 */
using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class LDLevel
    {
        public class Item
        {
            public string name;
            public ObjectType type;
            /// <summary>
            /// build matters only for building places, where it names the type to construct; time
            /// is read for enemies as their spawn time.
            /// </summary>
            public ObjectType build;
            public float x;
            public float y;
            public float time;
        }

        public class Task
        {
            public TaskType type;
            /// <summary>
            /// The task's object type and the target amount are copied into TaskManager's parallel
            /// arrays.
            /// </summary>
            public ObjectType counts;
            public int amount;
        }

        public List<int[]> grid_cells = new List<int[]>();
        public List<Item> env_objects = new List<Item>();
        public ResourcesAmount resources = new ResourcesAmount();
        public float[] stars_time = new float[2];
        public List<Item> objects = new List<Item>();
        public List<Task> tasks = new List<Task>();
        public List<Item> enemies = new List<Item>();

        public void Clear()
        {
            grid_cells.Clear();
            env_objects.Clear();
            objects.Clear();
            tasks.Clear();
            enemies.Clear();
        }
    }
}
