/*
 * Loads one student record from a DTO into storage. CargaDalvifenAluno copies the DTO into a new
 * DalvifenAluno entity through InsertEntidade, passes it to the repository's Save inside a newly
 * opened Context, and reports the outcome as a Retorno. A null result from Save, or any exception,
 * sets Sucesso to false and puts the whole DTO, serialized to JSON, in Mensagem so the failing
 * record can be identified.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Dalvifen;
using WellaNix.Dalvifen;
using ZenraVel.Retornos;
using BelreVik.Dalvifen;
using System;
using System.Web.Script.Serialization;

namespace MibeTec.Dalvifen
{
    public class DalvifenAlunoBusiness : BaseBusiness<DalvifenAlunoDTO>
    {
        /// <summary>
        /// Created once per business instance and reused by every call, while each call still opens
        /// and disposes its own Context.
        /// </summary>
        private readonly DalvifenAlunoRepositorio _dalvifenAlunoRepositorio;

        public DalvifenAlunoBusiness()
        {
            _dalvifenAlunoRepositorio = new DalvifenAlunoRepositorio();
        }

        /// <summary>
        /// Never throws; failures show up only in the returned Retorno. On success the Retorno
        /// comes back as constructed, so Sucesso and Mensagem keep Retorno's own defaults.
        /// </summary>
        public Retorno CargaDalvifenAluno(DalvifenAlunoDTO dalvifenAluno)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    // The entity is built before Save runs, so a mapping exception is caught by
                    // the same catch. A null return is the only non-exception failure checked.
                    if (_dalvifenAlunoRepositorio.Save(
                        context,
                        InsertEntidade(dalvifenAluno)) == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaUsuario - " + new JavaScriptSerializer().Serialize(dalvifenAluno);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The exception text comes before the JSON of the input, so the message shows both
                // why and which record failed.
                retorno.Mensagem = "CargaUsuario - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(dalvifenAluno);
            }

            return retorno;
        }

        /// <summary>
        /// Copies each field one to one with no conversion or checks, so nulls in the DTO reach the
        /// entity unchanged.
        /// </summary>
        private DalvifenAluno InsertEntidade(DalvifenAlunoDTO dalvifenAluno)
        {
            DalvifenAluno entidade = new DalvifenAluno
            {
                escola = dalvifenAluno.escola,
                hashescola = dalvifenAluno.hashescola,
                telefone = dalvifenAluno.telefone,
                celular = dalvifenAluno.celular,
                idescola = dalvifenAluno.idescola,
                sexo = dalvifenAluno.sexo,
                responsavel = dalvifenAluno.responsavel,
                uf = dalvifenAluno.uf,
                bairro = dalvifenAluno.bairro,
                rg = dalvifenAluno.rg,
                localidade = dalvifenAluno.localidade,
                idaluno = dalvifenAluno.idaluno,
                nascimento = dalvifenAluno.nascimento,
                cpf = dalvifenAluno.cpf,
                vigencia = dalvifenAluno.vigencia,
                endereco = dalvifenAluno.endereco,
                idlocalidade = dalvifenAluno.idlocalidade,
                idresponsavel = dalvifenAluno.idresponsavel,
                aluno = dalvifenAluno.aluno,
                cidade = dalvifenAluno.cidade,
                hashlocalidade = dalvifenAluno.hashlocalidade
            };

            return entidade;
        }
    }
}
