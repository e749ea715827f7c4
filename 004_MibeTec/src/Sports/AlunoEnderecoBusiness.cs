/*
 * Creates a link row between a student and an address, using a Context supplied by the caller, and
 * returns the new row's Id inside a Retorno. InsertAlunoEndereco builds the entity through
 * InsertEntidade and hands it to the repository's Save with that context. A null result or any
 * exception becomes Sucesso false with the translated generic error text.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Globalization;

namespace MibeTec.Sports
{
    public class AlunoEnderecoBusiness : BaseBusiness<AlunoEnderecoDTO>
    {
        readonly AlunoEnderecoRepositorio _alunoEnderecoRepositorio;

        public AlunoEnderecoBusiness()
        {
            _alunoEnderecoRepositorio = new AlunoEnderecoRepositorio();
        }

        public Retorno<int> InsertAlunoEndereco(Context context, AlunoEnderecoDTO AlunoEndereco)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // Save is given the caller's Context. This method neither creates nor disposes
                // one.
                AlunoEndereco AlunoEnderecoSalvo = _alunoEnderecoRepositorio.Save(context, InsertEntidade(AlunoEndereco));

                if (AlunoEnderecoSalvo != null)
                {
                    retorno.Data = AlunoEnderecoSalvo.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }


        private AlunoEndereco InsertEntidade(AlunoEnderecoDTO AlunoEndereco)
        {
            AlunoEndereco alunoEndereco = new AlunoEndereco
            {
                IdAluno = AlunoEndereco.IdAluno,
                IdEndereco = AlunoEndereco.IdEndereco
            };
            alunoEndereco.Ativo = true;
            // Convert.ToDateTime on a DateTime returns the same value, so the pt-br format plays
            // no part and the stored value is the server's local DateTime.Now.
            alunoEndereco.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);


            return alunoEndereco;
        }

    }
}
