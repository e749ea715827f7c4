CREATE PROCEDURE [dbo].[SelectHunterPorEmpresa]
    @IdEmpresa INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- How many active stores of the company were registered by a hunter in the period.
    SELECT COUNT(*) AS Qtde
    FROM [dbo].[Cliente] C
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
      AND C.IdHunter IS NOT NULL
      AND CAST(C.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
END
