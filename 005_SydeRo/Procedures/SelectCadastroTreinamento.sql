CREATE PROCEDURE [dbo].[SelectCadastroTreinamento]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's training media (media not attached to a news item) that are active or
    -- inactive as @Status says, whose description or file name holds @CampoBusca (NULL or empty:
    -- all), by description, with their media and file kinds and the user who sent them.
    SELECT M.Id, M.Descricao, M.NomeArquivo, M.Extensao, M.Tamanho, M.IdTipoMidia, TM.Nome AS TipoMidia,
           M.IdTipoArquivo, TA.Nome AS TipoArquivo, M.DataInicio, M.DataFim, M.IdTipoTabMidia, M.IdUsuario, U.Nome AS Usuario,
           M.Ativo, M.DataInclusao, M.DataAtualizacao
    FROM [dbo].[Midia] M
    LEFT JOIN [dbo].[Valor] TM ON TM.Id = M.IdTipoMidia
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = M.IdTipoArquivo
    LEFT JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = @Status
      AND NOT EXISTS (SELECT 1 FROM [dbo].[NoticiaMidia] N WHERE N.IdMidia = M.Id)
      AND (ISNULL(@CampoBusca, '') = '' OR M.Descricao LIKE '%' + @CampoBusca + '%' OR M.NomeArquivo LIKE '%' + @CampoBusca + '%')
    ORDER BY M.Descricao
END
