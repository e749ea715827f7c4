CREATE PROCEDURE [dbo].[SelectAmbienteLocalizacaoFacilities]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdLocalizacaoFacilities INT
AS
BEGIN
    -- The active rooms of the company's building @IdLocalizacaoFacilities, by description;
    -- @IdUsuario is the user asking.
    SELECT A.Id, A.Descricao, A.IdLocalizacaoFacilities, A.Ativo, A.DataInclusao, A.DataAtualizacao
    FROM [dbo].[AmbienteLocalizacaoFacilities] A
    INNER JOIN [dbo].[LocalizacaoFacilities] L ON L.Id = A.IdLocalizacaoFacilities
    WHERE A.IdLocalizacaoFacilities = @IdLocalizacaoFacilities
      AND L.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
    ORDER BY A.Descricao
END
