/*
 * Edits one address by loading it through a short-lived Context, copying the DTO's fields onto it
 * and handing it to the inherited Save.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Base;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class EnderecoRepositorio : BaseRepositorio<Endereco>
    {
        public void AlterarEndereco(EnderecoDTO enderecoDTO)
        {
            using (Context contexto = new Context())
            {
                var endereco = contexto.Enderecos.Where(f => f.Id == enderecoDTO.Id).FirstOrDefault();

                endereco.Logradouro = enderecoDTO.Logradouro;
                endereco.Numero = enderecoDTO.Numero;
                endereco.Complemento = enderecoDTO.Complemento;
                endereco.Bairro = enderecoDTO.Bairro;
                // Hyphens are stripped from the postal code, so 01310-100 is stored as 01310100.
                endereco.CEP = enderecoDTO.CEP.Replace("-", "");
                endereco.IdCidade = enderecoDTO.IdCidade;
                endereco.IdTipoEndereco = enderecoDTO.IdTipoEndereco;

                // Stamps the current local time. Latitude and longitude that follow are copied
                // unchanged.
                endereco.DataAtualizacao = Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                endereco.Latitude = enderecoDTO.Latitude;
                endereco.Longitude = enderecoDTO.Longitude;

                base.Save(endereco);
            }
        }
    }
}
