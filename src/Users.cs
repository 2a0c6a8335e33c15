namespace Multiplayer {

    public class Users {

        public static readonly Users Instance = new Users();
        public static int ScoreRealUser;

        private readonly string[] names = { "Alex", "Sam", "Robin", "Kim", "Jordan" };
        private int nextName;

        public string GetPlayer () {
            string _name = names[nextName];
            nextName = (nextName + 1) % names.Length;
            return _name;
        }
    }
}
