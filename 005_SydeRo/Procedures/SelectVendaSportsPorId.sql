CREATE PROCEDURE [dbo].[SelectVendaSportsPorId]
    @Id INT
AS
BEGIN
    -- One sale with student, school, payment condition, status and financial guardian.
    SELECT V.Id, V.Ativo, V.DataInclusao, V.DataAtualizacao, V.IdAluno, A.Matricula, A.Nome AS Aluno,
           V.IdCliente, C.Nome AS Cliente, V.IdEmpresa, V.IdCondicaoPagamento, CP.Codigo AS CondicaoPagamento,
           CP.IdFormaPagamento, CP.IdFaturamento, V.ValorTotal, V.ValorDesconto, V.ValorFinal, V.MotivoDesconto,
           V.Boleto, V.CodigoBarrasBoleto, V.DataVencimento, V.IdStatusPagamento, S.Nome AS StatusPagamento,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[VendaProdutoSports] X WHERE X.IdVendaSports = V.Id AND X.Plano = 1) THEN 1 ELSE 0 END AS BIT) AS Plano,
           V.MotivoCancelamento, V.DataCancelamento, V.QtdeParcelas,
           ISNULL(R.Nome, A.ResponsavelFinanceiro) AS ResponsavelFinanceiro
    FROM [dbo].[VendaSports] V
    INNER JOIN [dbo].[Cliente] C ON C.Id = V.IdCliente
    INNER JOIN [dbo].[CondicaoPagamento] CP ON CP.Id = V.IdCondicaoPagamento
    LEFT JOIN [dbo].[Aluno] A ON A.Id = V.IdAluno
    LEFT JOIN [dbo].[Valor] S ON S.Id = V.IdStatusPagamento
    OUTER APPLY (SELECT TOP 1 RR.Nome FROM [dbo].[ResponsavelAluno] RA
                 INNER JOIN [dbo].[Responsavel] RR ON RR.Id = RA.IdResponsavel
                 WHERE RA.IdAluno = V.IdAluno AND RA.Ativo = 1 ORDER BY RA.Id DESC) R
    WHERE V.Id = @Id
END
