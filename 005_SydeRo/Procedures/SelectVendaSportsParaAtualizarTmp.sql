CREATE PROCEDURE [dbo].[SelectVendaSportsParaAtualizarTmp]
AS
BEGIN
    -- The active sales whose slips were issued (PagamentoEmDia or PagamentoAtrasado) but which have
    -- no gateway slip in the cash flow, with the student's name. The gateway customer is not kept
    -- on the platform, so IdClienteAsaas is empty.
    SELECT V.Id, V.IdCliente, V.DataVencimento AS Vencimento, V.QtdeParcelas, A.Nome AS NomeAluno,
           CAST(NULL AS VARCHAR(50)) AS IdClienteAsaas
    FROM [dbo].[VendaSports] V
    LEFT JOIN [dbo].[Aluno] A ON A.Id = V.IdAluno
    WHERE V.Ativo = 1
      AND V.IdStatusPagamento IN (100003, 100004)
      AND NOT EXISTS (SELECT 1 FROM [dbo].[FluxoCaixa] F
                      WHERE F.IdVendaSports = V.Id AND F.Ativo = 1 AND ISNULL(F.IdIntegracao, '') <> '')
    ORDER BY V.Id
END
