CREATE PROCEDURE [dbo].[SelectMidia]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The company's active training media (media not attached to a news item) that the user may
    -- see today: within their period when one is set, for the user's current role when limited to
    -- roles, for the user's branch when limited to one; by description, file names prefixed with
    -- the files' address.
    SELECT M.Id, M.Descricao, @CaminhoArquivo + M.NomeArquivo AS NomeArquivo, M.Guid AS GUID, M.Extensao, M.Tamanho,
           M.IdTipoMidia AS IdTipoMidiaOrigem, M.IdTipoMidia, TM.Nome AS TipoMidia, M.IdTipoArquivo, TA.Nome AS TipoArquivo,
           M.IdTipoTabMidia, M.IdUsuario, M.IdEmpresa, U.Nome AS Usuario, M.DataInicio, M.DataFim,
           @CaminhoArquivo + M.ThumbVideo AS ThumbVideo, M.Ativo, M.DataInclusao
    FROM [dbo].[Midia] M
    LEFT JOIN [dbo].[Valor] TM ON TM.Id = M.IdTipoMidia
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = M.IdTipoArquivo
    LEFT JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = 1
      AND NOT EXISTS (SELECT 1 FROM [dbo].[NoticiaMidia] N WHERE N.IdMidia = M.Id)
      AND (M.DataInicio IS NULL OR M.DataInicio <= GETDATE())
      AND (M.DataFim IS NULL OR M.DataFim >= CAST(GETDATE() AS DATE))
      AND (NOT EXISTS (SELECT 1 FROM [dbo].[MidiaCargo] MC WHERE MC.IdMidia = M.Id AND MC.Ativo = 1)
           OR EXISTS (SELECT 1 FROM [dbo].[MidiaCargo] MC INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = MC.IdCargo
                      WHERE MC.IdMidia = M.Id AND MC.Ativo = 1 AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL))
      AND (M.IdFilial IS NULL
           OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = @IdUsuario AND UF.IdFilial = M.IdFilial AND UF.Ativo = 1 AND UF.DataFim IS NULL))
    ORDER BY M.Descricao, M.Id
END
