/*
 * Pairs an organ value with an appId, both plain strings.
 */
namespace PayModel.Model
{
    public class MultiOrgConfig
    {
        public string organ { get; set; }
        public string appId { get; set; }
    }
}
