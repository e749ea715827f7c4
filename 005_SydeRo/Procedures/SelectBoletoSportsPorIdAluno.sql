CREATE PROCEDURE [dbo].[SelectBoletoSportsPorIdAluno]
    @IdAluno INT,
    @Ano INT
AS
BEGIN
    -- A student's payment statement for a year: the paid instalments of its sales paid in that
    -- year, by payment date, with the school (name and CNPJ) and the student's active guardian.
    SELECT F.Id, MONTH(F.DataPagamento) AS Mes, YEAR(F.DataPagamento) AS Ano, F.DataPagamento,
           F.Observacao AS Descricao, F.Valor, R.Nome AS NomeResponsavel, R.CPF AS CPFResponsavel,
           C.Nome AS NomeEmpresa, C.CNPJ
    FROM [dbo].[FluxoCaixa] F
    INNER JOIN [dbo].[VendaSports] V ON V.Id = F.IdVendaSports
    INNER JOIN [dbo].[Cliente] C ON C.Id = V.IdCliente
    OUTER APPLY (SELECT TOP 1 X.IdResponsavel FROM [dbo].[ResponsavelAluno] X
                 WHERE X.IdAluno = V.IdAluno AND X.Ativo = 1 ORDER BY X.Id DESC) RA
    LEFT JOIN [dbo].[Responsavel] R ON R.Id = RA.IdResponsavel
    WHERE V.IdAluno = @IdAluno AND F.Ativo = 1 AND F.IdTipoStatusPagamento = 8500
      AND YEAR(F.DataPagamento) = @Ano
    ORDER BY F.DataPagamento, F.Id
END
