CREATE PROCEDURE [dbo].[SelectLocalizacaoFacilities]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active buildings (facility locations), by description; @IdUsuario is the user
    -- asking.
    SELECT L.Id, L.Descricao, L.IdEmpresa, L.Ativo, L.DataInclusao, L.DataAtualizacao
    FROM [dbo].[LocalizacaoFacilities] L
    WHERE L.IdEmpresa = @IdEmpresa
      AND L.Ativo = 1
    ORDER BY L.Descricao
END
