namespace ErgoRestLib.Model
{
    /// <summary>
    /// A folder of the user's archive.
    /// </summary>
    public class UserFolder
    {
        public long? Id { get; set; }
        public string Name { get; set; }
    }
}
