CREATE PROCEDURE [dbo].[SelectVendaSportsParaRenovacaoManual]
AS
BEGIN
    -- The active sales with slips (neither cancelled nor still waiting for their first slip) that
    -- have no active slip due from today on: nothing is left to bill, so they are up for renewal.
    SELECT V.Id, V.IdCliente, V.DataVencimento AS Vencimento, V.QtdeParcelas, A.Nome AS NomeAluno
    FROM [dbo].[VendaSports] V
    LEFT JOIN [dbo].[Aluno] A ON A.Id = V.IdAluno
    WHERE V.Ativo = 1
      AND V.IdStatusPagamento NOT IN (8502, 100002)
      AND EXISTS (SELECT 1 FROM [dbo].[FluxoCaixa] F WHERE F.IdVendaSports = V.Id AND F.Ativo = 1)
      AND NOT EXISTS (SELECT 1 FROM [dbo].[FluxoCaixa] F
                      WHERE F.IdVendaSports = V.Id AND F.Ativo = 1 AND F.DataVencimento >= CAST(GETDATE() AS DATE))
    ORDER BY V.Id
END
