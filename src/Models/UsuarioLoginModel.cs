using SQLite;

namespace DalveZa.Models
{
    /// <summary>
    /// Login salvo
    /// </summary>
    public class UsuarioLoginModel
    {
        [PrimaryKey]
        public string Usuario { get; set; }
        public string Senha { get; set; }
    }
}
