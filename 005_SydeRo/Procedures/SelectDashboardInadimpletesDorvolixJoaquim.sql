CREATE PROCEDURE [dbo].[SelectDashboardInadimpletesDorvolixJoaquim]
    @IdEmpresa INT,
    @IdUsuario INT,
    @TpProcesso INT,
    @IdAluno INT = NULL
AS
BEGIN
    -- The company's defaulting students: those with an installment of a sale (cash flow of a
    -- VendaSports) past its due date and neither paid (8500) nor cancelled (8502). @TpProcesso 1: one
    -- row per student (Id, Nome, Telefone), by name. @TpProcesso 2: the overdue installments of the
    -- student @IdAluno (IdAluno, Vencimento dd/MM/yyyy, Link: the bill, ValorFormatado in reais), by
    -- due date.
    IF @TpProcesso = 2
    BEGIN
        SELECT VS.IdAluno, CONVERT(VARCHAR(10), CAST(FX.DataVencimento AS DATE), 103) AS Vencimento, FX.Boleto AS Link,
               'R$ ' + REPLACE(CAST(CAST(FX.Valor AS DECIMAL(18, 2)) AS VARCHAR(20)), '.', ',') AS ValorFormatado
        FROM [dbo].[FluxoCaixa] FX
        INNER JOIN [dbo].[VendaSports] VS ON VS.Id = FX.IdVendaSports
        WHERE FX.IdEmpresa = @IdEmpresa
          AND FX.Ativo = 1
          AND FX.IdTipoStatusPagamento NOT IN (8500, 8502)
          AND CAST(FX.DataVencimento AS DATE) < CAST(GETDATE() AS DATE)
          AND VS.IdAluno = @IdAluno
        ORDER BY FX.DataVencimento, FX.Id
        RETURN
    END
    SELECT AL.Id, AL.Nome, ISNULL(AL.Celular, AL.Telefone) AS Telefone
    FROM [dbo].[Aluno] AL
    WHERE AL.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FluxoCaixa] FX
                  INNER JOIN [dbo].[VendaSports] VS ON VS.Id = FX.IdVendaSports
                  WHERE FX.IdEmpresa = @IdEmpresa
                    AND FX.Ativo = 1
                    AND FX.IdTipoStatusPagamento NOT IN (8500, 8502)
                    AND CAST(FX.DataVencimento AS DATE) < CAST(GETDATE() AS DATE)
                    AND VS.IdAluno = AL.Id)
    ORDER BY AL.Nome, AL.Id
END
