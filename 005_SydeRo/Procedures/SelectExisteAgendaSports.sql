CREATE PROCEDURE [dbo].[SelectExisteAgendaSports]
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdTipoAgenda INT,
    @IdCliente INT,
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdQuadra INT = NULL
AS
BEGIN
    -- 1 when an active agenda of the company of the same type at the school (on the same court,
    -- when one is given) already takes part of that time; else 0.
    SELECT CASE WHEN EXISTS (SELECT 1
                             FROM [dbo].[AgendaSports] A
                             INNER JOIN [dbo].[TipoAgendaSports] T ON T.Id = A.IdTipoAgendaSports
                             WHERE A.Ativo = 1 AND T.IdEmpresa = @IdEmpresa
                               AND A.IdTipoAgendaSports = @IdTipoAgenda AND A.IdCliente = @IdCliente
                               AND (@IdQuadra IS NULL OR A.IdQuadra = @IdQuadra)
                               AND A.DataInicio < @DataTermino AND A.DataTermino > @DataInicio)
                THEN 1 ELSE 0 END AS Existe
END
