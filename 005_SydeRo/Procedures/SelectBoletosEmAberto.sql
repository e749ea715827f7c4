CREATE PROCEDURE [dbo].[SelectBoletosEmAberto]
AS
BEGIN
    -- The active sales with a bank slip that is neither paid nor cancelled, with the student and
    -- the payment status's name.
    SELECT V.Id, V.Boleto, V.IdAluno, A.Nome AS Aluno, V.DataVencimento,
           V.IdStatusPagamento AS IdTipoStatusPagamento, S.Nome AS TipoStatusPagamento
    FROM [dbo].[VendaSports] V
    LEFT JOIN [dbo].[Aluno] A ON A.Id = V.IdAluno
    LEFT JOIN [dbo].[Valor] S ON S.Id = V.IdStatusPagamento
    WHERE V.Ativo = 1
      AND ISNULL(V.Boleto, '') <> ''
      AND V.IdStatusPagamento NOT IN (8500, 8502)
    ORDER BY V.DataVencimento, V.Id
END
