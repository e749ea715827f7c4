CREATE PROCEDURE [dbo].[SelectAmbientesPlanta]
    @IdEmpresa INT,
    @Descricao NVARCHAR(200) = NULL
AS
BEGIN
    -- The rooms placed on the company's floor plans (their positions as numbers), those of the
    -- location described as @Descricao (NULL or empty: all), each with the status of the latest
    -- facilities task of the room; by room.
    SELECT P.Id, P.Ativo, P.DataInclusao, P.DataAtualizacao, CAST(P.[Top] AS INT) AS [Top], CAST(P.[Left] AS INT) AS [Left],
           ISNULL(P.IdLocalizacaoFacilities, A.IdLocalizacaoFacilities) AS IdLocalizacaoFacilities, P.IdAmbienteLocalizacaoFacilities, P.IdEmpresa,
           (SELECT TOP 1 V.Nome FROM [dbo].[FacilitiesCronogramaTarefas] T INNER JOIN [dbo].[Valor] V ON V.Id = T.IdStatusTarefa
            WHERE T.IdAmbienteLocalizacaoFacilities = P.IdAmbienteLocalizacaoFacilities AND T.Ativo = 1 ORDER BY T.Id DESC) AS Status
    FROM [dbo].[AmbientesPlantaEmpresa] P
    INNER JOIN [dbo].[AmbienteLocalizacaoFacilities] A ON A.Id = P.IdAmbienteLocalizacaoFacilities
    INNER JOIN [dbo].[LocalizacaoFacilities] L ON L.Id = A.IdLocalizacaoFacilities
    WHERE P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
      AND (ISNULL(@Descricao, '') = '' OR L.Descricao = @Descricao)
    ORDER BY A.Descricao
END
