CREATE PROCEDURE [dbo].[SelectFiltro_Ambiente]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Room filter options: the active rooms of the company's active facilities locations, by name.
    SELECT A.Id, A.Descricao AS Nome
    FROM [dbo].[AmbienteLocalizacaoFacilities] A
    INNER JOIN [dbo].[LocalizacaoFacilities] L ON L.Id = A.IdLocalizacaoFacilities
    WHERE L.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND L.Ativo = 1
    ORDER BY A.Descricao
END
