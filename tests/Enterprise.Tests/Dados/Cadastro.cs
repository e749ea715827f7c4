using System;
using SydeRo;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Usuarios;

namespace Enterprise.Tests.Dados
{
    /// <summary>Rows the job tests need, written through the program's own Context; names are unique per call.</summary>
    public static class Cadastro
    {
        public static string Unico(string prefixo)
        {
            return prefixo + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public static T Salvar<T>(T entidade) where T : WellaNix.Base.BaseEntidade
        {
            entidade.Ativo = true;
            entidade.DataInclusao = DateTime.Now;
            using (var contexto = new Context())
            {
                contexto.Set<T>().Add(entidade);
                contexto.SaveChanges();
            }
            return entidade;
        }

        public static Empresa Empresa()
        {
            var companhia = Salvar(new Companhia { Nome = Unico("Companhia ") });
            return Salvar(new Empresa { Nome = Unico("Empresa "), CNPJ = "12345678000199", IdCompanhia = companhia.Id });
        }

        public static Usuario Usuario(Empresa empresa, string senha, string codigo = null)
        {
            return Salvar(new Usuario { Nome = Unico("Usuário "), Login = Unico("login"), Senha = senha, CPF = "12345678909", IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia, Codigo = codigo });
        }

        /// <summary>
        /// The client with its address kept as the web cadastro keeps it (ProcessoCadastroCliente): an Endereco of the
        /// main type (4103) in a city of the state, linked by ClienteEndereco; the client's own address columns stay empty.
        /// </summary>
        public static Cliente Cliente(Cliente cliente, string logradouro, string numero, string bairro, string cidade, string uf, string cep = null)
        {
            var lugar = Salvar(new Cidade { Nome = cidade, IdEstado = Salvar(new Estado { Nome = uf, UF = uf }).Id });
            var endereco = Salvar(new Endereco { Logradouro = logradouro, Numero = numero, Bairro = bairro, CEP = cep, IdCidade = lugar.Id, IdTipoEndereco = 4103,
                                                 Latitude = cliente.Latitude, Longitude = cliente.Longitude, IdEmpresa = cliente.IdEmpresa });
            Salvar(new ClienteEndereco { IdCliente = Salvar(cliente).Id, IdEndereco = endereco.Id });
            return cliente;
        }
    }
}
