/*
 * A saved login row keyed by user name, so saving again replaces it.
 */
using SQLite;

namespace DalveZa.Models
{
    public class UsuarioLoginModel
    {
        [PrimaryKey]
        public string Usuario { get; set; }
        public string Senha { get; set; }
    }
}
