/*
 * Business layer for addresses, which returns every outcome in a Retorno rather than throwing.
 * InsertEntidade builds new addresses: it strips the CEP hyphen, defaults the type to Principal
 * and marks the row active, and the entity is then saved through EnderecoRepositorio.
 * AlterarEndereco resolves the city id from a city name and UF, then chooses update or insert by
 * Id. InsertUpdateEndereco edits a tracked row directly in the caller's Context. None of these
 * methods log through ErroBusiness.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ETipoEndereco = ZenraVel.Enums.EnumTipoEndereco;
using ZenraVel.Retornos;
using BelreVik.Base;
using BelreVik.Global;

namespace MibeTec.Global
{
    public class EnderecoBusiness : BaseBusiness<EnderecoDTO>
    {
        private readonly EnderecoRepositorio _enderecoRepositorio;
        public EnderecoBusiness()
        {
            _enderecoRepositorio = new EnderecoRepositorio();
        }

        public Retorno<int> InsertEndereco(Context context, EnderecoDTO Endereco)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Saves with the caller's Context. A null result and an exception produce the same
                // message.
                var EnderecoSalva = _enderecoRepositorio.Save(context, InsertEntidade(Endereco));

                if (EnderecoSalva != null)
                {
                    retorno.Data = EnderecoSalva.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Endereço";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Endereço";
            }

            return retorno;
        }

        /// <summary>
        /// A CEP of 01310-100 becomes 01310100, and a null CEP throws here. A null IdTipoEndereco
        /// falls back to Principal, and DataInclusao takes the current local time.
        /// </summary>
        private Endereco InsertEntidade(EnderecoDTO Endereco)
        {
            var entidade = new Endereco()
            {
                Logradouro = Endereco.Logradouro,
                Numero = Endereco.Numero,
                Complemento = Endereco.Complemento,
                Bairro = Endereco.Bairro,
                CEP = Endereco.CEP.Replace("-", ""),
                IdCidade = Endereco.IdCidade,
                IdTipoEndereco = Endereco.IdTipoEndereco == null ? (int)ETipoEndereco.Principal : Endereco.IdTipoEndereco,
                Latitude = Endereco.Latitude,
                Longitude = Endereco.Longitude,
                IdEmpresa = Endereco.IdEmpresa,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };

            return entidade;
        }
        public Retorno AlterarEndereco(EnderecoDTO enderecoDTO)
        {
            var retorno = new Retorno();
            try
            {
                // The name is URL-encoded in UTF-8 and decoded with UrlDecode's default UTF-8,
                // so it reaches the database query unchanged.
                var textEncodingValue = HttpUtility.UrlEncode(enderecoDTO.Cidade, Encoding.UTF8);
                // Single quotes become spaces before matching, so a name such as d'Oeste is
                // compared as "d Oeste".
                var textDecodeValor = HttpUtility.UrlDecode(textEncodingValue).Replace("'", " ");

                var context = new Context();
                // Matches the city by exact name and state UF. If nothing matches, FirstOrDefault
                // yields null, reading Id throws, and the catch reports the failure. The Context
                // created here is also used for the insert below.
                enderecoDTO.IdCidade =
                    context.Cidades.Where(s => s.Nome == textDecodeValor && s.Estado.UF == enderecoDTO.UF).FirstOrDefault().Id;

                // An Id of 0 means a new address. A non-zero Id is updated through the repository
                // and echoed in Data; otherwise the entity is inserted and its new id is returned.
                if (enderecoDTO.Id != 0)
                {
                    _enderecoRepositorio.AlterarEndereco(enderecoDTO);
                    retorno.Data = enderecoDTO.Id;
                }
                else
                {
                    var enderecoSalvo = _enderecoRepositorio.Save(context, InsertEntidade(enderecoDTO));
                    if (enderecoSalvo != null)
                    {
                        retorno.Data = enderecoSalvo.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar Endereço";
                    }
                }

                retorno.Mensagem = "Endereco alterado com sucesso!";
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Endereco!";
            }

            return retorno;
        }

        /// <summary>
        /// An Id above 0 loads the row from the caller's Context, updates it field by field and
        /// saves it there. Otherwise the entity goes through the Save overload that takes no
        /// Context. Only the insert branch puts an id in Data.
        /// </summary>
        public Retorno<int> InsertUpdateEndereco(Context contexto, EnderecoDTO endereco)
        {
            var retorno = new Retorno<int>();
            try
            {
                var enderecoAntigo = contexto.Enderecos.FirstOrDefault(f => f.Id == endereco.Id);
                if (endereco.Id > 0)
                {
                    enderecoAntigo.Logradouro = endereco.Logradouro;
                    enderecoAntigo.Numero = endereco.Numero;
                    enderecoAntigo.Complemento = endereco.Complemento;
                    enderecoAntigo.Bairro = endereco.Bairro;
                    enderecoAntigo.CEP = endereco.CEP.Replace("-", "");
                    enderecoAntigo.IdCidade = endereco.IdCidade;
                    // A null nullable value prints as an empty string, so this falls back to
                    // Principal in the same case as the null check in InsertEntidade.
                    enderecoAntigo.IdTipoEndereco = string.IsNullOrEmpty(endereco.IdTipoEndereco.ToString()) ? (int)ETipoEndereco.Principal : endereco.IdTipoEndereco;
                    enderecoAntigo.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    enderecoAntigo.Latitude = endereco.Latitude;
                    enderecoAntigo.Longitude = endereco.Longitude;
                    contexto.SaveChanges();

                    retorno.Sucesso = true;
                    retorno.Mensagem = "Endereço alterado com sucesso!";
                }
                else
                {
                    var enderecoSalvo = _enderecoRepositorio.Save(InsertEntidade(endereco));
                    retorno.Data = enderecoSalvo.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Endereço incluído com sucesso!";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o endereço!";
            }

            return retorno;
        }
        /// <summary>
        /// Skips the city lookup and Id check of AlterarEndereco and always goes to the repository
        /// update.
        /// </summary>
        public Retorno AlterarEnderecoApp(EnderecoDTO enderecoDTO)
        {
            var retorno = new Retorno();
            try
            {
                _enderecoRepositorio.AlterarEndereco(enderecoDTO);
                retorno.Mensagem = "Endereco alterado com sucesso!";
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Endereco!";
            }

            return retorno;
        }
    }
}
