/*
 * Answers existence checks by passing each call unchanged to GuidRepositorio and returning its
 * result. The bool checks take GUID strings. The three CargaHoraria checks take an Id, an owner
 * id, a DiaSemana array and start and end times as strings, and they return the repository's
 * Retorno<DataSet> as it is.
 */
using MibeTec.Base;
using QualeMex.Base;
using ZenraVel.Retornos;
using BelreVik.Global;
using System.Data;

namespace MibeTec.Global
{
    public class GuidBusiness :  BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// Used by the forwarding methods; ExisteAvaliacaoImagem and ExisteDocumentoAssinatura
        /// build a new GuidRepositorio on each call instead.
        /// </summary>
        private readonly GuidRepositorio _guidRepositorio;

        public GuidBusiness()
        {
            _guidRepositorio = new GuidRepositorio();
        }

        public bool ExisteLeadArquivo(string GUID)
        {
            return _guidRepositorio.ExisteLeadArquivo(GUID);
        }

        public bool ExisteProdutoLeadArquivo(string GUID)
        {
            return _guidRepositorio.ExisteProdutoLeadArquivo(GUID);
        }

        public Retorno<DataSet> ExisteCargaHorariaUsuario(int Id, int Idusuario, int[] DiaSemana, string HoraInicio, string HoraTermino)
        {
            return _guidRepositorio.ExisteCargaHorariaUsuario(Id, Idusuario, DiaSemana, HoraInicio, HoraTermino);
        }

        public Retorno<DataSet> ExisteCargaHorariaEscola(int Id, int IdCliente, int[] DiaSemana, string HoraInicio, string HoraTermino)
        {
            return _guidRepositorio.ExisteCargaHorariaEscola(Id, IdCliente, DiaSemana, HoraInicio, HoraTermino);
        }

        public Retorno<DataSet> ExisteCargaHorariaQuadra(int Id, int IdQuadra, int[] DiaSemana, string HoraInicio, string HoraTermino)
        {
            return _guidRepositorio.ExisteCargaHorariaQuadra(Id, IdQuadra, DiaSemana, HoraInicio, HoraTermino);
        }

        public bool ExisteAvaliacaoImagem(QualeMex.Avaliacoes.AvaliacaoImagemDTO avaliacaoImagem)
        {
            bool existe = false;

            // Both GUID and GUIDAvaliacao are passed; a null avaliacaoImagem throws before the
            // repository is reached.
            if (new GuidRepositorio().ExisteAvaliacaoImagem(avaliacaoImagem.GUID, avaliacaoImagem.GUIDAvaliacao))
            {
                existe = true;
            }

            return existe;
        }

        public bool ExisteDocumentoAssinatura(string GUID)
        {
            // Starts false and turns true only when the repository reports a match, so the result
            // is the repository's answer.
            var existe = false;

            if (new GuidRepositorio().ExisteDocumentoAssinatura(GUID))
            {
                existe = true;
            }

            return existe;
        }
    }
}
