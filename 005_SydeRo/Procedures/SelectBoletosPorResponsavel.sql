CREATE PROCEDURE [dbo].[SelectBoletosPorResponsavel]
    @IdEmpresa INT,
    @IdResponsavel INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @CaminhoImagemAluno NVARCHAR(500)
AS
BEGIN
    -- The company's active bank slips of the sales of the guardian's students falling due in the
    -- period, by due date, with the student and the payment status.
    SELECT F.Id, F.Boleto, A.Id AS IdAluno, A.Nome AS Aluno, F.DataVencimento, F.DataPagamento,
           S.Nome AS TipoStatusPagamento, F.IdTipoStatusPagamento
    FROM [dbo].[FluxoCaixa] F
    INNER JOIN [dbo].[VendaSports] V ON V.Id = F.IdVendaSports
    INNER JOIN [dbo].[Aluno] A ON A.Id = V.IdAluno
    INNER JOIN [dbo].[ResponsavelAluno] RA ON RA.IdAluno = A.Id AND RA.IdResponsavel = @IdResponsavel AND RA.Ativo = 1
    LEFT JOIN [dbo].[Valor] S ON S.Id = F.IdTipoStatusPagamento
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.Ativo = 1
      AND ISNULL(F.Boleto, '') <> ''
      AND CAST(F.DataVencimento AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    ORDER BY F.DataVencimento, A.Nome, F.Id
END
