CREATE PROCEDURE [dbo].[SelectCadastroNoticia]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's news that are active or inactive as @Status says, whose title holds
    -- @CampoBusca (NULL or empty: all), newest first, with the author's name.
    SELECT N.Id, N.Titulo, N.Descricao, N.DataReferencia, N.IdUsuario, U.Nome AS Usuario,
           N.Ativo, N.DataInclusao, N.DataAtualizacao
    FROM [dbo].[Noticia] N
    LEFT JOIN [dbo].[Usuario] U ON U.Id = N.IdUsuario
    WHERE N.IdEmpresa = @IdEmpresa
      AND N.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR N.Titulo LIKE '%' + @CampoBusca + '%')
    ORDER BY N.DataReferencia DESC, N.Id DESC
END
