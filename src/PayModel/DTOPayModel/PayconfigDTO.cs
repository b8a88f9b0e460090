
/*
 * Holds one named configuration entry with a comment; its value starts as an empty string, not
 * null.
 */
namespace PayModel.DTOPayModel
{
    /// <summary>
    ///  Key-Val DTO
    /// </summary>
    public class PayconfigDTO
    {
        public PayconfigDTO()
        {
            Keyval = "";
        }
        public string Keyname { get; set; }
        public string Keyval { get; set; }
        public string Comment { get; set; }
    }
}
